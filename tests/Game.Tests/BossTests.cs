/*
 * Tests boss behaviour inside a battle scene built by BattleScene.Build. It covers clan-boss
 * damage counting, the wing phase, the path, pong and return movers, the pong mini-game, and
 * BossMove's waypoints. Child makes a named child transform; MakeBoss gives a boss its animator, a
 * shield child and both movers pointing back at it. MovingBoss adds two waypoints and starts a
 * path move, and MakeBall builds a pong ball with a body and collider. BossParts builds a boss
 * enemy with a second part under it, and the boss tests share these helpers.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BossTests : EngineTest
    {
        static Transform Child(Transform parent, string name)
        {
            var t = new GameObject(name).transform;
            // With worldPositionStays false the child keeps its local position, so a new child
            // sits at the parent's position.
            t.SetParent(parent, false);
            return t;
        }

        /// A boss with its animator, shield, path mover and pong mover.
        static MGBossController MakeBoss()
        {
            var boss = Make<MGBossController>("Boss");
            boss.anim = boss.gameObject.AddComponent<Animator>();
            boss.shield = Child(boss.transform, "Shield").gameObject;
            boss.mgBossMove = boss.gameObject.AddComponent<MGBossMove>();
            boss.mgBossMove.owner = boss;
            boss.mgBossMovePong = boss.gameObject.AddComponent<MGBossMovePong>();
            boss.mgBossMovePong.owner = boss;
            boss.mgBossMovePong.offset = 0;
            return boss;
        }

        /// A NewBossMove boss heading for one of its two waypoints.
        static MGBossController MovingBoss()
        {
            MGBossController boss = MakeBoss();
            MGBossMove move = boss.mgBossMove;
            move.NewBossMove = true;
            move.listtranform = new List<Transform> { new GameObject("A").transform, new GameObject("B").transform };
            move.listtranform[0].position = new Vector3(-2, 3);
            move.listtranform[1].position = new Vector3(2, 3);
            move.InitWaypoints();
            // OnCompleteMove is called once by hand so the boss is already moving toward a
            // waypoint when it is returned.
            move.OnCompleteMove();
            return boss;
        }

        static MGPongBall MakeBall(Transform parent)
        {
            var go = new GameObject("Ball");
            go.transform.SetParent(parent);
            var ball = go.AddComponent<MGPongBall>();
            ball.rig = go.AddComponent<Rigidbody2D>();
            ball.col = go.AddComponent<Collider2D>();
            return ball;
        }

        /// A boss enemy with its controller and a second enemy part under it, hp 100,000 each.
        internal static Enemy[] BossParts()
        {
            EnemyScene.AddPool<BonusController>("Bonus");
            // The boss starts inactive, so its controller and the part are in place before it is
            // enabled and stepped.
            Enemy boss = EnemyScene.MakeEnemy<Enemy>(100000, active: false);
            boss.boss = true;
            boss.gameObject.AddComponent<MGBossController>();
            Enemy part = EnemyScene.MakeEnemy<Enemy>(100000);
            part.transform.SetParent(boss.transform);
            boss.gameObject.SetActive(true);
            Host.Step();
            return new[] { boss, part };
        }

        [Fact]
        public void ClanBossPartsCountTheirDamageByHpPartButNotWhileTheTutorialHoldsItOff()
        {
            BattleScene.Build();
            GameManager.Instance.isClanBoss = true;
            GAMESTATE.clanBoss.currHp = new long[] { 600000, 400000 };
            // The tutorial flag is on while the parts are built and off again before the hits.
            GameContext.Instance.isTutorial = true;
            Enemy[] parts = BossParts();
            GameContext.Instance.isTutorial = false;

            // This first hit is held off and leaves hp at 100000; after 4.1 seconds hits count.
            BattleScene.Hit(parts[0], "bull", 300);
            Assert.Equal(100000f, parts[0].hp);
            Host.Run(4.1f);
            BattleScene.Hit(parts[0], "bull", 300);
            BattleScene.Hit(parts[1], "bull", 200);
            BattleScene.Hit(parts[1], "bull", 100);
            // Part 0 took 300 and part 1 took 200 + 100 = 300.
            Assert.Equal(new long[] { 300, 300 }, MGBossController.instance.Multi_GetDamageTaken());
        }

        [Fact]
        public void WingBossDetachesThreeWingsThenChargesThenBlowsUpTheRest()
        {
            BattleScene.Build();
            var boss = Make<MGBossController>("Boss");
            var wings = new List<Transform>();
            // Two mirror containers with two sides each give four wing sprites, each nested under
            // Side, then C.
            for (int m = 0; m < 2; m++)
            {
                Transform box = Child(boss.transform, "Mirror" + m);
                box.gameObject.AddComponent<MGMirrorContainer>();
                for (int i = 0; i < 2; i++)
                    wings.Add(Child(Child(Child(box, "Side" + i), "C"), "Sprite"));
            }
            Transform phaseT = Child(boss.transform, "P0_P1");
            phaseT.gameObject.SetActive(false);
            var phase = phaseT.gameObject.AddComponent<MGBossES2019_P0_P1>();
            phase.psCharge = Make<ParticleSystem>();
            phase.psExplosion = Make<ParticleSystem>();
            phase.psDetach = Make<ParticleSystem>();
            var armor = new GameObject("Armor");
            phase.destroyObjs = new[] { armor };
            phaseT.gameObject.SetActive(true);
            // A wing counts as detached once it is no longer under the boss.
            System.Func<int> detached = () => wings.Count(w => !w.IsChildOf(boss.transform));

            // Each of the first three Next calls detaches one more wing and sends it off with a
            // non-zero velocity.
            for (int i = 1; i <= 3; i++)
            {
                phase.Next();
                Assert.Equal(i, detached());
            }
            Assert.All(wings.Where(w => !w.IsChildOf(boss.transform)), w => Assert.NotEqual(Vector2.zero, w.GetComponent<Rigidbody2D>().velocity));
            Assert.True(phase.psDetach.isPlaying);

            // The fourth Next starts the charge without detaching a wing.
            phase.Next();
            Assert.True(phase.psCharge.isPlaying);
            Assert.Equal(3, detached());

            // The fifth stops the charge, plays the explosion, detaches the last wing, destroys
            // the armor object and sets minMainShotCount to 3; 1.6 seconds later all wings are
            // hidden.
            phase.Next();
            Assert.False(phase.psCharge.isPlaying);
            Assert.True(phase.psExplosion.isPlaying);
            Assert.Equal(4, detached());
            // Unity's overloaded == reports a destroyed object as null.
            Assert.True(armor == null);
            Assert.Equal(3, boss.minMainShotCount);
            Host.Run(1.6f);
            Assert.All(wings, w => Assert.False(w.gameObject.activeSelf));
        }

        [Fact]
        public void AWingStepWithNoWingLeftStillAdvancesThePhase()
        {
            BattleScene.Build();
            var boss = Make<MGBossController>("Boss");
            Transform box = Child(boss.transform, "Mirror");
            box.gameObject.AddComponent<MGMirrorContainer>();
            // This side has no wing under it, so the three wing steps find nothing to detach but
            // still count, and the fourth Next starts the charge.
            Child(box, "Side");
            var phase = Child(boss.transform, "P0_P1").gameObject.AddComponent<MGBossES2019_P0_P1>();
            phase.psCharge = Make<ParticleSystem>();
            phase.psDetach = Make<ParticleSystem>();

            for (int i = 0; i < 4; i++) phase.Next();
            Assert.True(phase.psCharge.isPlaying);
        }

        [Fact]
        public void PongAndReturnToStartStopThePathMoveWithoutStartingAnother()
        {
            BattleScene.Build();
            MGBossController boss = MovingBoss();
            boss.mgBossMove.oriPoint = new GameObject("Origin").transform;
            boss.mgBossMove.speed = 1;
            Host.Run(0.5f);
            boss.mgBossMove.ReturnToStart();
            // DOKill returns how many tweens it killed; 1 means the path move had already stopped
            // and only the move back was running.
            Assert.Equal(1, boss.transform.DOKill());

            boss = MovingBoss();
            // A ball exists while pong plays; during pong the boss holds still for 2.5 seconds,
            // and after Stop it moves again.
            MakeBall(null);
            Host.Run(0.5f);
            boss.mgBossMovePong.Play();
            Vector3 at = boss.transform.position;
            Host.Run(2.5f);
            Assert.Equal(at, boss.transform.position);
            boss.mgBossMovePong.Stop();
            Host.Run(0.5f);
            Assert.NotEqual(at, boss.transform.position);
        }

        [Fact]
        public void PongBossMovesToWhereTheBallWillCrossItsShieldLineFasterWhenTheBallRises()
        {
            BattleScene.Build();
            MGBossController boss = MakeBoss();
            MGPongBall ball = MakeBall(null);
            ball.isMoving = true;
            ball.rig.velocity = new Vector2(1, 2);
            boss.mgBossMovePong.Play();

            // With the ball moving at (1, 2), the boss settles at x 2 and at bossOffsetY within
            // three seconds.
            Host.Run(3f);
            Assert.Equal(2f, boss.transform.position.x, 2);
            Assert.Equal(boss.mgBossMovePong.bossOffsetY, boss.transform.position.y, 2);

            // Heading down, the line crosses at -2 and the boss drifts at 0.3 times its speed.
            ball.rig.velocity = new Vector2(1, -2);
            Host.Run(0.2f);
            // In 0.2 seconds the slow drift from x 2 toward -2 only gets between 1.2 and 1.5.
            Assert.InRange(boss.transform.position.x, 1.2f, 1.5f);

            ball.rig.velocity = new Vector2(-4, 2);
            Host.Run(3f);
            // A crossing beyond the limit is clamped, so the boss stops at -limitX.
            Assert.Equal(-boss.mgBossMovePong.limitX, boss.transform.position.x, 2);
        }

        [Fact]
        public void PongGameStartsAndStopsOnce()
        {
            BattleScene.Build();
            PlayerController.Instance.gameObject.AddComponent<Collider2D>();
            MGBossController boss = MakeBoss();
            var prefabs = new GameObject("Prefabs");
            // The prefab sits under an inactive object, so the prefab ball itself never runs.
            prefabs.SetActive(false);
            var go = new GameObject("PongGame");
            go.SetActive(false);
            var game = go.AddComponent<MGPongGame>();
            game.mgbc = boss;
            game.prefabBall = MakeBall(prefabs.transform).gameObject;
            game.onStopGame = new UnityEngine.Events.UnityEvent();
            int stops = 0;
            game.onStopGame.AddListener(() => stops++);
            go.SetActive(true);

            game.StartGame();
            // After 2.3 seconds the ball moves with its collider on, the boss shows its shield and
            // plays pong, and the player is held on the y axis behind a front shield.
            Host.Run(2.3f);
            MGPongBall ball = MGPongBall.instance;
            Assert.True(ball.isMoving && ball.col.enabled);
            Assert.True(boss.shield.activeSelf && boss.mgBossMovePong.isPlaying);
            Assert.False(PlayerController.Instance.canMoveY);
            Assert.True(PlayerController.Instance.frontShield.gameObject.activeSelf);

            // A second StartGame while running leaves the ball as it was, collider on and at full
            // scale.
            game.StartGame();
            Host.Step();
            Assert.True(ball.col.enabled);
            Assert.Equal(Vector3.one, ball.transform.localScale);

            game.StopGame();
            game.StopGame();
            // Only the first StopGame raised onStopGame; it also hid the ball, dropped both
            // shields, freed the player's y movement and cleared isPlayingPong.
            Assert.Equal(1, stops);
            Assert.False(ball.gameObject.activeSelf || ball.isMoving);
            Assert.False(boss.shield.activeSelf || boss.mgBossMovePong.isPlaying);
            Assert.True(PlayerController.Instance.canMoveY);
            Assert.False(PlayerController.Instance.frontShield.gameObject.activeSelf);
            Assert.False(boss.anim.GetBool("isPlayingPong"));
        }

        [Fact]
        public void BossMoveReadsItsWaypointsAgainOnEnable()
        {
            var go = new GameObject("Boss");
            go.SetActive(false);
            var move = go.AddComponent<BossMove>();
            move.NewBossMove = true;
            move.speed = 0.5f;
            move.startPoint = new GameObject("Start").transform;
            move.startPoint.position = new Vector3(0, 3);
            Transform a = new GameObject("A").transform, b = new GameObject("B").transform;
            a.position = new Vector3(-2, 3);
            b.position = new Vector3(2, 3);
            move.listtranform = new List<Transform> { a, b };
            go.SetActive(true);

            // B moves after enable, yet the boss still reaches B's old spot at (2, 3), so the
            // positions were read on enable.
            b.position = new Vector3(1, 5);
            Assert.True(Host.RunUntil(() => (go.transform.position - new Vector3(2, 3)).magnitude < 0.01f, 3));

            // Disabling and enabling again reads the waypoints anew, so the boss now reaches B at
            // (1, 5).
            go.SetActive(false);
            go.SetActive(true);
            Assert.True(Host.RunUntil(() => (go.transform.position - b.position).magnitude < 0.01f, 6));
        }
    }
}
