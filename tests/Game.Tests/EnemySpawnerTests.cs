/*
 * Tests enemies in the battle scene that BattleScene.Build sets up: damage and healing, shields,
 * pooled lives, flying paths, swaps, bonus drops, spawner timing and a rock wave. EnemyScene
 * builds enemies the way the battle's prefabs hold them. Each has a Body/Skin child with a sprite
 * and an ImageChange, an inactive shield, empty particle arrays, and hp equal to maxHp. EnemyScene
 * can also register a named pool for a one-component prefab, so spawning code finds it by name.
 * The tests hit enemies with named bullets or laser damage, advance the host by set times, and
 * read hp, bar progress, active flags, counts and positions.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// Enemies and pools as the battle's prefabs hold them.
    static class EnemyScene
    {
        /// Spawner ships are old-style enemies, destroyed when they die.
        internal static T MakeEnemy<T>(float hp, bool active = true) where T : Enemy
        {
            // The object stays inactive while its parts are attached and becomes active only at
            // the end, when active is true. Unity then runs the enemy's start-up only once the
            // whole body exists.
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            T e = go.AddComponent<T>();
            e.psPlayOnDesPrefabs = new GameObject[0];
            e.psPlayOnDes = new ParticleSystem[0];
            var body = new GameObject("Body");
            body.transform.SetParent(go.transform, false);
            var skin = new GameObject("Skin");
            skin.transform.SetParent(body.transform, false);
            skin.AddComponent<SpriteRenderer>();
            skin.AddComponent<ImageChange>().sprites = new[] { new Sprite() };
            e.objShield = new GameObject("Shield");
            e.objShield.transform.SetParent(go.transform, false);
            e.objShield.SetActive(false);
            e.hp = e.maxHp = hp;
            // enemyOld is true just for MGEnemy and its subclasses.
            e.enemyOld = e is MGEnemy;
            go.SetActive(active);
            return e;
        }

        internal static void AddPool<T>(string name) where T : Component
        {
            // The prefab is inactive and carries only T. The pool is built by hand and initialised
            // with inspectorInstanceConstructor before it is registered, and the prefab's name is
            // the key that spawning looks up.
            var prefab = new GameObject(name);
            prefab.SetActive(false);
            prefab.AddComponent<T>();
            var pool = new PrefabPool { prefab = prefab };
            pool.inspectorInstanceConstructor();
            PoolUtils.AddToPool(pool);
        }

        internal static void SetDrop(Enemy e, DropBonusEnemy kind)
        {
            // Keeps the enemy's current hp and passes kind as the last argument; the other
            // arguments are fixed values.
            e.SetInfo((int)e.hp, 100, 1, 0, 0, 0, false, false, false, 0, false, 0, false, 0, 0, kind);
        }

        /// A flying enemy under parent, started as a wave starts it, from its own fields.
        internal static EnemyFly MakeFly(Transform parent = null)
        {
            // The EnemyFly sits on the enemy's own object and points back at it through its enemy
            // field.
            Enemy e = MakeEnemy<Enemy>(100);
            e.transform.SetParent(parent);
            var fly = e.gameObject.AddComponent<EnemyFly>();
            fly.enemy = e;
            return fly;
        }

        /// <summary>
        /// Feeds every path and timing field back into StartFly. Tests set the fields first and
        /// then start a move with exactly those values.
        /// </summary>
        internal static void Fly(EnemyFly f)
        {
            f.StartFly(f.paths, f.loopPath, f.isCuver, f.durationMove, f.hitTofly, f.durationHit, f.jumpToChar, f.delayJump, f.moveToChar, f.durationMoveToChar, f.newType, f.delayTimeStart,
                f.isSquidMove, f.timeDelayMoveSquid, f.durationSquidMove, f.durationBetweentSquidMove, f.isMoveRound, f.isLoopMoveAroud, f.delayStartMoveAround, f.delayNextMoveAround,
                f.nextSwad, f.isSwapped, f.isMoveType2, f.durationNextPointV2, f.durationTransit, f.durationMove2, f.speedMove2, f.pathsV2, f.isNewApear,
                f.isSwappedEnemy, f.durationSwap, f.totalPointSwapp, f.pathsIDSwap, f.idSwapp, f.isTeleEnemy, f.timeBetwenMove, f.durationMoveTele);
        }
    }

    public class EnemySpawnerTests : EngineTest
    {
        /// <summary>
        /// Records each delta that OnHpChanged receives before the base handles it, so a test can
        /// check the sign and order of damage and healing.
        /// </summary>
        class LoggingEnemy : Enemy
        {
            public readonly List<float> deltas = new List<float>();

            protected override float OnHpChanged(float delta)
            {
                deltas.Add(delta);
                return base.OnHpChanged(delta);
            }
        }

        [Fact]
        public void DamageAndHealingPassThroughOnHpChangedAndRefreshTheBar()
        {
            BattleScene.Build();
            LoggingEnemy e = EnemyScene.MakeEnemy<LoggingEnemy>(100);
            // The health bar and an MGHealer aimed at the enemy's MGBossController are set up
            // before the first step.
            e.healthBar = Host.Wire(new GameObject("Bar").AddComponent<MGProgressBar>());
            var healer = new GameObject("Healer").AddComponent<MGHealer>();
            healer.targetShip = e.gameObject.AddComponent<MGBossController>();
            Host.Step();

            // A 30-point hit on 100 hp records a single delta of -30 and sets the bar to 0.7. The
            // bullet is deactivated by the hit.
            BulletController bullet = BattleScene.Hit(e, "bull", 30);
            Assert.Equal(new[] { -30f }, e.deltas);
            Assert.Equal(0.7f, e.healthBar.progress, 3);
            Assert.False(bullet.gameObject.activeSelf);

            // Over the next second every further delta is positive. Hp ends at about 80, and the
            // bar still equals hp / 100.
            Host.Run(1);
            Assert.All(e.deltas.Skip(1), d => Assert.True(d > 0));
            Assert.Equal(80f, e.hp, 0);
            Assert.Equal(e.hp / 100, e.healthBar.progress, 3);
        }

        [Fact]
        public void AShieldedEnemyTakesNoDamage()
        {
            BattleScene.Build();
            Enemy e = EnemyScene.MakeEnemy<Enemy>(100);
            // With these SetInfo arguments and StartNew(0), the shield is up 1.1 seconds later. It
            // absorbs both the bullet and the laser, and the bullet stays active.
            e.SetInfo(100, 0, 0, 5, 0, 0, false, false, false, 0, true, 1, false);
            e.StartNew(0);

            Host.Run(1.1f);
            Assert.True(e.objShield.activeSelf);
            BulletController bullet = BattleScene.Hit(e, "bull", 30);
            e.TakeDamageByLazer(50);
            Assert.Equal(100f, e.hp);
            Assert.True(bullet.gameObject.activeSelf);

            // One second later the shield is down, and the same 30-point hit takes hp from 100 to
            // 70.
            Host.Run(1);
            Assert.False(e.objShield.activeSelf);
            BattleScene.Hit(e, "bull", 30);
            Assert.Equal(70f, e.hp);
        }

        [Fact]
        public void ALaserRefillsAnEnemyThatCannotDie()
        {
            BattleScene.Build();
            Enemy e = EnemyScene.MakeEnemy<Enemy>(100);
            // With canDie false, 150 laser damage on 100 hp leaves the enemy active and back at
            // 100.
            e.canDie = false;

            e.TakeDamageByLazer(150);
            Assert.True(e.gameObject.activeSelf);
            Assert.Equal(100f, e.hp);
        }

        [Fact]
        public void TheBossMoveCountFollowsEachPooledLife()
        {
            BattleScene.Build();
            // SpawnEnemy.count is static, so it is zeroed first. Each life of the pooled BossMove
            // enemy raises it to 1, and Des lowers it again, or the second life would read 2. The
            // plain enemy's Des leaves it at 0.
            SpawnEnemy.count = 0;
            Enemy prefab = EnemyScene.MakeEnemy<Enemy>(100, active: false);
            prefab.gameObject.AddComponent<BossMove>();
            var pool = new PrefabPool { prefab = prefab.gameObject };
            pool.inspectorInstanceConstructor();
            PoolUtils.AddToPool(pool);
            Enemy plain = EnemyScene.MakeEnemy<Enemy>(100);

            for (int life = 0; life < 2; life++)
            {
                // The pool key is "Enemy" because MakeEnemy names the prefab after its type.
                Enemy e = PoolUtils.Spawn<Enemy>("Enemy", Vector3.zero, Quaternion.identity);
                Host.Step();
                Assert.Equal(1, SpawnEnemy.count);
                e.Des();
            }
            plain.Des();
            Assert.Equal(0, SpawnEnemy.count);
        }

        [Fact]
        public void FlyingEnemiesKeepTheirMoveLoopsAndRestartCleanly()
        {
            BattleScene.Build();
            Make<Camera>();
            // A looping second path keeps looping and never ends the move (which would jump).
            EnemyFly loop = EnemyScene.MakeFly();
            // Every point of both paths lies at y = 5. The final check therefore sees y leave 5
            // only if the loop ends the move and jumps.
            loop.loopPath = loop.isMoveType2 = loop.jumpToChar = true;
            loop.delayJump = 0.1f;
            loop.durationHit = 0.5f;
            loop.paths = new[] { new Vector3(-2, 5), new Vector3(2, 5) };
            loop.pathsV2 = new[] { new Vector3(2, 5), new Vector3(-2, 5) };
            loop.durationMove = loop.durationMove2 = 1;
            loop.durationTransit = loop.durationNextPointV2 = 0.5f;
            // A teleport enemy started again begins at its first point.
            EnemyFly tele = EnemyScene.MakeFly();
            tele.isTeleEnemy = true;
            tele.paths = new[] { new Vector3(-1, 4), new Vector3(1, 4) };
            tele.durationMoveTele = 0.5f;
            // The teleport enemy is given a gun controller that has an Animator.
            tele.enemeGunCtr = Make<EnemyGunCtr>();
            tele.enemeGunCtr.anim = tele.enemeGunCtr.gameObject.AddComponent<Animator>();
            // A circling enemy that leaves the screen is set upright again.
            EnemyFly round = EnemyScene.MakeFly();
            round.isMoveRound = true;
            round.delayStartMoveAround = round.durationMove = 0.1f;
            round.paths = new[] { new Vector3(0, 5) };
            EnemyScene.Fly(loop);
            EnemyScene.Fly(tele);
            EnemyScene.Fly(round);

            // After one second the teleporter is at its last point, x = 1, and the circler's
            // rotation is identity. Restarting the teleporter puts it on the x < 0 side within
            // 0.25 seconds.
            Host.Run(1f);
            Assert.Equal(1f, tele.transform.position.x, 2);
            Assert.Equal(Quaternion.identity, round.transform.rotation);
            EnemyScene.Fly(tele);
            Host.Run(0.25f);
            Assert.True(tele.transform.position.x < 0);
            // The looping enemy must keep y within 0.1 of 5 for the whole 6 seconds.
            Assert.False(Host.RunUntil(() => Mathf.Abs(loop.transform.position.y - 5) > 0.1f, 6));
        }

        [Fact]
        public void ASwapperWithNoPartnerKeepsTryingUntilOneIsFree()
        {
            BattleScene.Build();
            var parent = new GameObject("Wave").transform;
            // Both enemies share the Wave parent and sit at local x = -1 and x = 1.
            EnemyFly swapper = EnemyScene.MakeFly(parent), other = EnemyScene.MakeFly(parent);
            swapper.transform.localPosition = new Vector3(-1, 0);
            other.transform.localPosition = new Vector3(1, 0);
            // Both are already marked as swapped, so Swapped finds no free partner and both stay
            // in place for 10 seconds. Clearing other's flag then lets the swapper reach x = 1.
            swapper.isSwapped = other.isSwapped = true;

            swapper.Swapped();
            Host.Run(10f);
            Assert.True((swapper.transform.localPosition - new Vector3(-1, 0)).magnitude < 0.01f);
            Assert.True((other.transform.localPosition - new Vector3(1, 0)).magnitude < 0.01f);
            other.isSwapped = false;
            Assert.True(Host.RunUntil(() => (swapper.transform.localPosition - new Vector3(1, 0)).magnitude < 0.01f, 10));
        }

        [Fact]
        public void DyingEnemiesDropTheirBonusKindAndTheirSpawnerCountsAndCleansUpThem()
        {
            BattleScene.Build();
            // The bonus pool must exist because dying enemies spawn BonusController objects.
            EnemyScene.AddPool<BonusController>("Bonus");
            var spawner = new GameObject("Spawner").AddComponent<MGSimpleSpawner>();
            spawner.prefabShip = EnemyScene.MakeEnemy<MGEnemy>(50, active: false).gameObject;
            // Four 50-hp ships come from one spawner. Three get a drop kind and die to 50 damage;
            // left stays alive.
            MGEnemy super = spawner.Spawn(), power = spawner.Spawn(), again = spawner.Spawn(), left = spawner.Spawn();
            EnemyScene.SetDrop(super, DropBonusEnemy.super);
            EnemyScene.SetDrop(power, DropBonusEnemy.normal);
            EnemyScene.SetDrop(again, DropBonusEnemy.normal);
            Assert.Equal(4, spawner.GetAliveShipCount());

            // Each 50-point hit kills its ship. The remaining bonuses are exactly the types 10 and
            // 11.
            super.TakeDame(50);
            power.TakeDame(50);
            again.TakeDame(50);
            // Power drops once per cooldown, so the third kill drops nothing.
            Assert.Equal(new[] { 10, 11 }, Object.FindObjectsOfType<BonusController>().Select(b => b.type).OrderBy(t => t));
            // Dead ships leave spawnedShips, so only left remains listed.
            Assert.Equal(1, spawner.GetAliveShipCount());
            Assert.Single(spawner.spawnedShips);

            // Deactivating the spawner destroys the ship that is still alive and empties the list.
            spawner.gameObject.SetActive(false);
            Assert.True(left == null);
            Assert.Empty(spawner.spawnedShips);
        }

        [Fact]
        public void MGSpawnerKeepsItsDelayGapAndCapAndPausesAfterADeathPenalty()
        {
            BattleScene.Build();
            var go = new GameObject("Spawner");
            go.SetActive(false);
            // The object stays inactive until the prefab, tweens, delay and cap are all set, so
            // the spawner starts with them.
            var spawner = go.AddComponent<MGSpawner>();
            spawner.prefabShip = EnemyScene.MakeEnemy<MGEnemy>(100, active: false).gameObject;
            spawner.spawnTweens = new MGTweener[0];
            spawner.spawnDelay = 1;
            spawner.maxShipCount = 2;
            go.SetActive(true);

            // Counted from activation: no ship by 0.9 s, the first by 1.1 s, the second not yet at
            // 2.9 s but present by 3.1 s. The cap of 2 still holds at 5.1 s.
            Host.Run(0.9f);
            Assert.Empty(spawner.spawnedShips);
            Host.Run(0.2f);
            Assert.Equal(1, spawner.GetAliveShipCount());
            Host.Run(1.8f);
            Assert.Equal(1, spawner.GetAliveShipCount());
            Host.Run(0.2f);
            Assert.Equal(2, spawner.GetAliveShipCount());
            Host.Run(2f);
            Assert.Equal(2, spawner.spawnedShips.Count);

            // The first ship is killed by zeroing its health and calling CheckDie. New spawns are
            // then held back: still 1 alive after 4.8 s and 2 after 5.8 s.
            MGEnemy first = spawner.spawnedShips[0];
            Assert.Same(spawner, first.parentSpawner);
            first.health = 0;
            first.CheckDie();
            Host.Run(4.8f);
            Assert.Equal(1, spawner.GetAliveShipCount());
            Host.Run(1f);
            Assert.Equal(2, spawner.GetAliveShipCount());
        }

        [Fact]
        public void SpawnRockPlaysItsWaveAndDestroysItselfWhenItIsOver()
        {
            BattleScene.Build();
            // Pools for rocks and bonuses are registered before the wave loads its data from
            // nameData.
            EnemyScene.AddPool<Stone>("Rock");
            EnemyScene.AddPool<BonusController>("Bonus");
            var wave = new GameObject("RockWave").AddComponent<SpawnRock>();
            wave.nameData = "RockWave1";
            wave.posSpawn = new Vector3(0, 7, 0);
            // After one step the wave object has deactivated itself. The test turns it back on
            // before StartSpawn.
            Host.Step();
            Assert.False(wave.gameObject.activeSelf);

            wave.gameObject.SetActive(true);
            wave.StartSpawn();
            // Rocks arrive one at a time: x = -2 by 0.1 s, then 0 and 2 by 2.1 s.
            Host.Run(0.1f);
            Assert.Equal(new[] { -2f }, Object.FindObjectsOfType<Stone>().Select(s => s.transform.position.x));
            Host.Run(2f);
            Stone[] rocks = Object.FindObjectsOfType<Stone>();
            Assert.Equal(new[] { -2f, 0f, 2f }, rocks.Select(s => s.transform.position.x).OrderBy(x => x));

            // 29 laser damage leaves a rock alive; 100 more on each rock removes all three.
            rocks[0].TakeDamageByLaser(29);
            Assert.True(rocks[0].gameObject.activeSelf);
            foreach (Stone rock in rocks) rock.TakeDamageByLaser(100);
            Assert.Empty(Object.FindObjectsOfType<Stone>());
            // The wave is still there 2.7 s after the last rock goes and is destroyed by 3.0 s.
            // Unity's == null reports a destroyed object as null.
            Host.Run(2.7f);
            Assert.True(wave != null);
            Host.Run(0.3f);
            Assert.True(wave == null);
        }
    }
}
