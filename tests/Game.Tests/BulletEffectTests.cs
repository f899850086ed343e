/*
 * Runs bullet and effect components in the engine host. Each fact builds its GameObjects by hand
 * or through the BattleScene and EnemyScene helpers, advances time with Host.Run or Host.Step, and
 * checks transforms, renderers, particle systems and static counters. The run lengths are chosen
 * just before and just after the moments under test. The impact fact writes to static
 * MGEffectManager dictionaries, so it clears impactCountMax at its start and again at its end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BulletEffectTests : EngineTest
    {
        /// <summary>
        /// Builds a thin vertical wall, 0.2 wide and 4 tall, centred at (x, 0) on the given layer,
        /// so a bullet moving along x meets it.
        /// </summary>
        static GameObject Wall(float x, int layer)
        {
            var wall = new GameObject("BoxReflect") { layer = layer };
            wall.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 4);
            wall.transform.position = new Vector3(x, 0);
            return wall;
        }

        [Fact]
        public void BouncingBulletReflectsOffTheWallItsRaycastFindsUpToItsMaximum()
        {
            Wall(1, 8);
            Wall(-1, 8);
            var go = new GameObject("Bullet");
            // A z rotation of -90 degrees turns transform.up to +x, so the bullet starts moving
            // right toward the wall at x = 1.
            go.transform.rotation = Quaternion.Euler(0, 0, -90);
            go.AddComponent<BulletController>().speed = 2;
            var bouncing = go.AddComponent<MGBouncingBullet>();
            // Mask with bit 8 set, matching the layer the walls were built on.
            bouncing.layer = 1 << 8;
            // One bounce only: after reflecting off the right wall, the bullet must pass the left
            // wall at x = -1 without turning again.
            bouncing.maxBounces = 1;

            // At speed 2 the bullet covers 1.2 units in 0.6 s. It reaches the wall face near 0.9,
            // turns, and comes back about 0.3, so up is now -x.
            Host.Run(0.6f);
            Assert.Equal(-1f, go.transform.up.x, 3);
            Assert.True(go.transform.position.x < 0.9f);

            // Another 2.4 units to the left puts it near -1.8. Being past -1.2 with up still at -x
            // shows the left wall gave no second bounce.
            Host.Run(1.2f);
            Assert.True(go.transform.position.x < -1.2f);
            Assert.Equal(-1f, go.transform.up.x, 3);
        }

        [Fact]
        public void ChainBulletKeepsAtMostMaxLengthPointsLinked()
        {
            BattleScene.Build();
            var hitPrefab = new GameObject("PSChainHit");
            // The prefab stays inactive so it is not counted among the live hit effects at the
            // end; registering the pool lets the chain spawn hits from it.
            hitPrefab.SetActive(false);
            hitPrefab.AddComponent<MGChainBullet_Hit>().ps = hitPrefab.AddComponent<ParticleSystem>();
            var pool = new PrefabPool { prefab = hitPrefab };
            pool.inspectorInstanceConstructor();
            PoolUtils.AddToPool(pool);
            var enemies = new List<Enemy>();
            // Enemies sit at x = -2..2, with y alternating between 3 and 4 through i % 2, so each
            // link point is distinct.
            for (int i = 0; i < 5; i++)
            {
                enemies.Add(EnemyScene.MakeEnemy<Enemy>(100));
                enemies[i].transform.position = new Vector3(i - 2, 3 + i % 2);
            }

            var go = new GameObject("ChainBullet");
            // Kept inactive until lrChain and bulletController are assigned, so its enable logic
            // sees both set.
            go.SetActive(false);
            var links = new GameObject("Links").transform;
            // Template renderer under Links; the link renderers appear beside it, so it is
            // filtered out before counting.
            var lrChain = new GameObject("Link").AddComponent<LineRenderer>();
            lrChain.transform.SetParent(links);
            var chain = go.AddComponent<MGChainBullet>();
            chain.lrChain = lrChain;
            chain.bulletController = go.AddComponent<BulletController>();
            go.SetActive(true);

            // Waits up to 1 s for the bullet to switch itself off once the chain ends.
            Assert.True(Host.RunUntil(() => !go.activeSelf, 1));
            LineRenderer[] lines = links.GetComponentsInChildren<LineRenderer>().Where(l => l != lrChain).ToArray();
            // Five hits are made (see below), yet only two links remain, and they form one
            // connected path ending at the bullet's own position.
            Assert.Equal(2, lines.Length);
            Assert.All(lines, l => Assert.True(l.enabled));
            Assert.Equal(lines[0].positions[1], lines[1].positions[0]);
            Assert.Equal(go.transform.position, lines[1].positions[1]);
            Vector3 player = PlayerController.Instance.transform.position;
            Assert.DoesNotContain(player, lines.SelectMany(l => l.positions));
            Assert.Equal(5, Object.FindObjectsOfType<MGChainBullet_Hit>().Length);
        }

        [Fact]
        public void ElementalShieldHeatsOrCoolsByShieldTypeAndResetsWhenSwitchedOff()
        {
            Player player = BattleScene.Build();
            // Pools the chilled effect, so the ice shield has one to use on the enemy it slows.
            EnemyScene.AddPool<MGEffectAttacher>("EnemyChilledEffect");
            Enemy enemy = EnemyScene.MakeEnemy<Enemy>(100);
            var go = new GameObject("ElementalShield");
            go.SetActive(false);
            var shield = Host.Wire(go.AddComponent<MGElementalShield>());
            // With activateOnEnabled set, enabling the object activates the shield with the
            // player's current shieldType.
            shield.activateOnEnabled = true;

            PlayerController.Instance.shieldType = ShieldType.Fire;
            go.SetActive(true);
            // Fire sets the temperature to 70 and Ice to 30. Switching the object off returns it
            // to 50, and a Normal shield leaves it there.
            Assert.Equal(70f, player.temperature);
            Assert.True(shield.psShieldFire.isPlaying && !shield.psShieldIce.isPlaying);

            PlayerController.Instance.shieldType = ShieldType.Ice;
            shield.Activate(true);
            Assert.Equal(30f, player.temperature);
            Assert.True(shield.psShieldIce.isPlaying && !shield.psShieldFire.isPlaying);
            // The ice shield slows the alive enemies to half speed for 10 seconds.
            Assert.Equal(0.5f, enemy.currentSpeedMult);
            // 9.9 s is just inside the 10 s slow, and 0.2 s more takes it past, which brackets the
            // end.
            Host.Run(9.9f);
            Assert.Equal(0.5f, enemy.currentSpeedMult);
            Host.Run(0.2f);
            Assert.Equal(1f, enemy.currentSpeedMult);

            // Disabling the GameObject resets the shield: the temperature, isActivated and the ice
            // particles.
            go.SetActive(false);
            Assert.Equal(50f, player.temperature);
            Assert.False(shield.isActivated || shield.psShieldIce.isPlaying);

            PlayerController.Instance.shieldType = ShieldType.Normal;
            shield.Activate(true);
            Assert.Equal(50f, player.temperature);
        }

        [Fact]
        public void FadeOutLaserShrinksItsBeamsAndRestorePutsThemBack()
        {
            var laser = Host.Wire(Make<MGFadeOutLaser>(), 2);
            // Restore puts back this width. 1.5 differs from the LineRenderer default of 1, so the
            // check can tell the two apart.
            laser.oriLaserWidth = 1.5f;

            // Colliders go off at once, while beam widths and muzzle scales shrink over time and
            // reach zero by 0.25 s.
            laser.FadeOut();
            Assert.All(laser.cols, c => Assert.False(c.enabled));
            Host.Run(0.25f);
            Assert.All(laser.beams, b => Assert.Equal(0f, b.widthMultiplier));
            Assert.All(laser.muzzles, m => Assert.Equal(Vector3.zero, m.localScale));

            // Restore acts at once; no time passes before the checks.
            laser.Restore();
            Assert.All(laser.beams, b => Assert.Equal(1.5f, b.widthMultiplier));
            Assert.All(laser.muzzles, m => Assert.Equal(Vector3.one, m.localScale));
            Assert.All(laser.cols, c => Assert.True(c.enabled));

            // A fade cut short by Restore shrinks the beams no further.
            laser.FadeOut();
            // After 0.1 s the fade is part way. The 0.2 s after Restore would otherwise be long
            // enough to finish it.
            Host.Run(0.1f);
            laser.Restore();
            Host.Run(0.2f);
            Assert.All(laser.beams, b => Assert.Equal(1.5f, b.widthMultiplier));
        }

        [Fact]
        public void ImpactsPastTheirMaximumAreNotSpawnedUntilOneIsReleasedAndEachBattleCountsAfresh()
        {
            // impactCountMax is static and filled when a battle is built, so it is cleared here to
            // force a fresh read.
            MGEffectManager.impactCountMax.Clear();
            // Building the battle copies this 20 into impactCountMax.
            MGEffectManager.impactCount[ImpactType.BulletImpact] = 20;
            BattleScene.Build();
            Assert.Equal(20, MGEffectManager.impactCountMax[ImpactType.BulletImpact]);
            Assert.Equal(10, MGBulletConfig.instance.typeScale.Length);
            // The maximums are read once: a later battle keeps this one.
            MGEffectManager.impactCountMax[ImpactType.BulletImpact] = 2;
            // Host.Reset does not clear the static maximums, so the lowered limit of 2 carries
            // into this battle.
            Host.Reset();
            BattleScene.Build();
            EnemyScene.AddPool<MGEffectOneShot>("EffBossHit");
            MGEnemy ship = EnemyScene.MakeEnemy<MGEnemy>(100);

            // Three hits against a limit of 2 leave only two impact effects.
            for (int i = 0; i < 3; i++)
                BattleScene.Hit(ship, "bull", 1);
            MGEffectOneShot[] impacts = Object.FindObjectsOfType<MGEffectOneShot>();
            Assert.Equal(2, impacts.Length);
            // Playing one and running 1.1 s lets it end and be released. After that, two more hits
            // again stop at the limit of two.
            impacts[0].Play();
            Host.Run(1.1f);
            BattleScene.Hit(ship, "bull", 1);
            BattleScene.Hit(ship, "bull", 1);
            Assert.Equal(2, Object.FindObjectsOfType<MGEffectOneShot>().Length);
            // Cleared so later tests read their own maximums.
            MGEffectManager.impactCountMax.Clear();
        }

        [Fact]
        public void LaserMatrixPlaysItsGroupsInOrderWithTheirDelaysUntilStopped()
        {
            var go = new GameObject("LaserMatrix");
            go.SetActive(false);
            // Each holder starts inactive with a Ray child. As the checks show, the matrix turns
            // the holder on first and the ray later.
            var beams = new MGLaserMatrixBeam[3];
            for (int i = 0; i < 3; i++)
            {
                var b = new GameObject("Beam" + i);
                b.transform.SetParent(go.transform);
                b.SetActive(false);
                beams[i] = b.AddComponent<MGLaserMatrixBeam>();
                beams[i].beam = new GameObject("Ray");
                beams[i].beam.transform.SetParent(b.transform);
            }
            var matrix = go.AddComponent<MGLaserMatrix>();
            // Groups play in list order, and each waits its delayAfter before the next starts.
            matrix.sequences = new List<MGLaserMatrixSeq>
            {
                new MGLaserMatrixSeq { beams = new List<MGLaserMatrixBeam> { beams[0] }, delayAfter = 1 },
                new MGLaserMatrixSeq { beams = new List<MGLaserMatrixBeam> { beams[1] }, delayAfter = 1 },
                new MGLaserMatrixSeq { beams = new List<MGLaserMatrixBeam> { beams[2] }, delayAfter = 0 }
            };
            go.SetActive(true);

            // Right after enabling, the first holder is on and its ray is not.
            Assert.True(beams[0].gameObject.activeSelf && !beams[0].beam.activeSelf);
            Assert.False(beams[1].gameObject.activeSelf);
            // By 0.6 s the first ray is on, and the second group waits out the 1 s delay.
            Host.Run(0.6f);
            Assert.True(beams[0].beam.activeSelf);
            Assert.False(beams[1].gameObject.activeSelf);
            Host.Run(0.5f);
            // At 1.1 s the second holder is up with its ray still off.
            Assert.True(beams[1].gameObject.activeSelf && !beams[1].beam.activeSelf);
            Host.Run(0.5f);
            // At 1.6 s the first holder has gone off and the second ray is on.
            Assert.False(beams[0].gameObject.activeSelf);
            Assert.True(beams[1].beam.activeSelf);

            matrix.Stop();
            Host.Run(1f);
            // After Stop and 1 s more, all three holders are off, the third included.
            Assert.All(beams, b => Assert.False(b.gameObject.activeSelf));
        }
    }
}
