/*
 * Tests the battle's trap manager: when traps fire, depending on level, event and drone mission,
 * where each trap puts its hazards, and how the ship skills repeat. Arena builds the manager, with
 * hazards drawn from pools of inactive prefabs and markers kept as inactive children. Each of them
 * carries Shown, which appends its kind, time and position to a shared log whenever it becomes
 * active, so tests read the schedule back from Shown.log. A trap's start is found through the
 * danger sound's play count, and the random seed is fixed at 30 so runs repeat.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// Arena traps on a timer, each trap's hazards, the ship skills.
    public class TrapTests : EngineTest
    {
        /// <summary>
        /// Each name is both a pool prefab's object name and the kind that Log filters on.
        /// </summary>
        static readonly string[] Hazards = { "BlackHole", "FxTrapExplose", "Drone1_Gift", "PoisonArena", "TrapRocket", "TotemArena", "WallArena", "WebSpider" };
        /// <summary>
        /// Runs step 0.02 s at a time, and Between allows 0.11 s either side to absorb step
        /// rounding.
        /// </summary>
        const float Tick = 0.02f;

        /// Notes each time its object shows: a pooled hazard, a marker, a laser or a ghost.
        public class Shown : MonoBehaviour
        {
            /// <summary>
            /// The log is static, so it is shared by every Shown and cleared in the constructor
            /// before each test.
            /// </summary>
            public static readonly List<(string kind, float time, Vector3 pos)> log = new List<(string, float, Vector3)>();
            public string kind;

            void OnEnable()
            {
                log.Add((kind, Time.time, transform.position));
                // Only pooled hazards carry the one-shot effect, so markers stay shown until their
                // trap hides them.
                GetComponent<MGEffectOneShot>()?.Play();
            }
        }

        TrapManager traps;
        AudioSource sound;

        public TrapTests()
        {
            Shown.log.Clear();
            // These are static settings, so each test resets them to defaults: sound off, no
            // special drone, level 1.
            Context.soundSetting = 0;
            ItemManager.isSpecialDrone = false;
            GameManager.levelScene = 1;
            Random.InitState(30);
            Arena();
        }

        /// The battle scene's trap manager with its traps, their markers and the hazard pools.
        void Arena()
        {
            foreach (string kind in Hazards)
            {
                var prefab = new GameObject(kind);
                // Copies of an inactive prefab start inactive, so a pooled copy logs only when the
                // pool activates it, not when it is created.
                prefab.SetActive(false);
                prefab.AddComponent<Shown>().kind = kind;
                // A hazard goes back to its pool after a second, as the battle's effects do.
                prefab.AddComponent<MGEffectOneShot>();
                var pool = new PrefabPool { prefab = prefab };
                pool.inspectorInstanceConstructor();
                PoolUtils.AddToPool(pool);
            }
            var sm = Make<SoundManager>();
            // The sound manager gets only the danger clip, and NextDanger watches this
            // AudioSource's play count.
            sm.clips = new[] { new AudioClip { name = GAMESTATE.SOUND_DANGER } };
            sound = sm.GetComponent<AudioSource>();

            traps = Host.Wire(Make<TrapManager>());
            // There are 5 explosion markers, 3 gift markers, 6 lasers and 3 ghosts, which caps the
            // counts later tests expect, such as 3 to 5 blasts and 3 ghosts.
            traps.trapExplose.noti = Enumerable.Range(0, 5).Select(i => Marker("Noti", traps.trapExplose.transform)).ToList();
            traps.trapGift.noti = Enumerable.Range(0, 3).Select(i => Marker("Gift", traps.trapGift.transform)).ToArray();
            traps.trapLaser.laser = Enumerable.Range(0, 6).Select(i => Marker("Laser", traps.trapLaser.transform)).ToArray();
            TrapGhostFly ghost = traps.trapGhost;
            ghost.noti = Marker("GhostNoti", ghost.transform);
            ghost.blackHole = Marker("GhostHole", ghost.transform);
            ghost.listGhost = Enumerable.Range(0, 3).Select(i => Marker("Ghost", ghost.transform)).ToArray();
            foreach (GameObject g in ghost.listGhost)
                Host.Wire(g.AddComponent<TrapGhostItem>());
        }

        /// <summary>
        /// SetParent with worldPositionStays false keeps the marker at the parent's origin until
        /// its trap moves it.
        /// </summary>
        static GameObject Marker(string kind, Transform parent)
        {
            var go = new GameObject(kind);
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            go.AddComponent<Shown>().kind = kind;
            return go;
        }

        static List<(string kind, float time, Vector3 pos)> Log(string kind)
        {
            return Shown.log.Where(e => e.kind == kind).ToList();
        }

        static void Between(float min, float max, float value)
        {
            // A range of equal ends checks a fixed value: Between(1.5f, 1.5f, t) passes for t from
            // 1.39 to 1.61.
            Assert.InRange(value, min - 0.11f, max + 0.11f);
        }

        /// Time of the next danger sound, or null when none plays within the time given.
        float? NextDanger(float within)
        {
            int played = sound.playCount;
            // RunUntil steps by Tick up to the given time and returns the clock at the step where
            // the count rose, for example 17.3 after a wait begun near 0.
            return Host.RunUntil(() => sound.playCount > played, within, Tick) ? Time.time : (float?)null;
        }

        [Fact]
        public void CampaignTrapFiresAfterItsTimerAndNeverTwiceInARow()
        {
            GameManager.Instance.isCampaign = true;
            GameManager.levelScene = 149;
            Host.Step();

            // Level 149 allows traps 0-3 (explosion, black hole, poison, rocket); trap 0 is never first.
            string[] allowed = { "BlackHole", "PoisonArena", "TrapRocket", "FxTrapExplose" };
            string last = "FxTrapExplose";
            float at = Time.time;
            for (int pass = 0; pass < 10; pass++)
            {
                Shown.log.Clear();
                float danger = NextDanger(31).Value;
                Between(15, 30, danger - at);
                Host.Run(5.1f, Tick);
                // The explosion trap logs its Noti markers before its blasts, so the first other
                // kind is the trap that fired.
                string kind = Shown.log.Select(e => e.kind).First(k => k != "Noti");
                Assert.Contains(kind, allowed);
                Assert.NotEqual(last, kind);
                last = kind;
                // Each gap is measured from the previous danger sound; for example, dangers at 20
                // and 41 s give a gap of 21 s, inside 15 to 30.
                at = danger;
            }
        }

        [Fact]
        public void ScheduleFollowsTheLevelTheEventLevelAndTheDroneMission()
        {
            GameManager.Instance.isCampaign = true;
            GameManager.levelScene = 152;
            Host.Step();
            // At level 152 no trap fires within 61 s.
            Assert.Null(NextDanger(61));

            // Events need a stored event level above 10; the chain ends once a trap fires at wave 9.
            Host.Reset();
            Arena();
            GAMESTATE.nameEvent = "Halloween";
            DecodeData.Set("LevelHalloween", 10);
            GameManager.Instance.isEvent = true;
            Host.Step();
            Assert.Null(NextDanger(61));

            Host.Reset();
            Arena();
            DecodeData.Set("LevelHalloween", 11);
            GameManager.Instance.isEvent = true;
            // At wave 9 one trap fires 30 to 50 s in, and none follows in the next 61 s.
            LevelManager.Instance.wave = 9;
            Host.Step();
            Between(30, 50, NextDanger(51).Value);
            Assert.Null(NextDanger(61));
            // nameEvent is static, so it is cleared before the drone case and later tests.
            GAMESTATE.nameEvent = "";

            // A drone mission comes first: at drone level 8 traps are 15-17 s apart.
            Host.Reset();
            Arena();
            ItemManager.isSpecialDrone = true;
            ItemManager.levelDroneSpecial = 8;
            GameManager.Instance.isCampaign = true;
            Host.Step();
            for (int pass = 0; pass < 4; pass++)
            {
                float at = Time.time;
                // Each pass measures from when the previous danger was found, so four successive
                // gaps each fall within 15 to 17 s.
                Between(15, 17, NextDanger(18).Value - at);
            }
        }

        [Fact]
        public void BlackHolesAndExplosionsFallOnThePlayersHalfAfterTheirDelays()
        {
            traps.trapBlackHole.Active();
            Host.Run(3.1f, Tick);
            var holes = Log("BlackHole");
            Assert.InRange(holes.Count, 2, 4);
            Assert.All(holes, h =>
            {
                // These times are absolute, so the checks rely on the clock starting near 0 in
                // each test.
                Between(1, 3, h.time);
                Assert.InRange(h.pos.x, -3.5f, 3.5f);
                Assert.InRange(h.pos.y, -6f, -2f);
            });

            Shown.log.Clear();
            float start = Time.time;
            traps.trapExplose.Active();
            Host.Run(5.1f, Tick);
            // Each blast shows its marker 1-3 s after Active, then goes off at the marker 2 s later.
            var marks = Log("Noti");
            var blasts = Log("FxTrapExplose");
            Assert.InRange(blasts.Count, 3, 5);
            Assert.Equal(blasts.Count, marks.Count);
            Assert.All(marks, m =>
            {
                Between(1, 3, m.time - start);
                Assert.InRange(m.pos.x, -3f, 3f);
                Assert.InRange(m.pos.y, -5f, 0f);
                // A blast matches its marker when it shares the position and comes 2 s later,
                // within 0.05 s.
                Assert.Contains(blasts, b => b.pos == m.pos && System.Math.Abs(b.time - m.time - 2) < 0.05f);
            });
            // Once the blasts have gone off, every marker is hidden again.
            Assert.All(traps.trapExplose.noti, n => Assert.False(n.activeSelf));
        }

        [Fact]
        public void GiftsAndLasersComeOneAfterAnother()
        {
            traps.trapGift.Active();
            Host.Run(18.1f, Tick);
            // Each gift's marker shows at y 5.5, 2.5-5.5 s after the one before; the gift drops 1.5 s
            // later from 3 units above it.
            var marks = Log("Gift");
            var gifts = Log("Drone1_Gift");
            Assert.InRange(gifts.Count, 2, 3);
            Assert.Equal(gifts.Count, marks.Count);
            for (int i = 0; i < marks.Count; i++)
            {
                // The first marker is timed from 0, each later one from the marker before it.
                Between(2.5f, 5.5f, marks[i].time - (i == 0 ? 0 : marks[i - 1].time));
                Assert.Equal(5.5f, marks[i].pos.y);
                Assert.Equal(marks[i].pos + new Vector3(0, 3, 0), gifts[i].pos);
                Between(1.5f, 1.5f, gifts[i].time - marks[i].time);
            }

            Shown.log.Clear();
            float start = Time.time;
            traps.trapLaser.Active();
            Host.Run(31, Tick);
            var lasers = Log("Laser");
            // Every laser that was shown is still active at the end, so the log and the active
            // count agree.
            Assert.Equal(traps.trapLaser.laser.Count(l => l.activeSelf), lasers.Count);
            Assert.NotEmpty(lasers);
            for (int i = 0; i < lasers.Count; i++)
                Between(3.5f, 5f, lasers[i].time - (i == 0 ? start : lasers[i - 1].time));
        }

        [Fact]
        public void GhostsRiseFromTheirHoleAndTheLastBackClosesIt()
        {
            TrapGhostFly fly = traps.trapGhost;
            fly.Active();
            // The warning marker shows within one step and is gone by 1.5 s, when the hole is
            // open.
            Host.Step(Tick);
            Assert.True(fly.noti.activeSelf);
            Host.Run(1.5f, Tick);
            Assert.False(fly.noti.activeSelf);
            Assert.True(fly.blackHole.activeSelf);

            // Ghosts appear one step (0.5-1.5 s) apart, the first one step after the hole opens.
            Host.Run(4.6f, Tick);
            var ghosts = Log("Ghost");
            Assert.Equal(3, ghosts.Count);
            float step = ghosts[1].time - ghosts[0].time;
            Between(0.5f, 1.5f, step);
            // Checks the first ghost at 1.5 s plus one step, so a 0.8 s step puts it at 2.3 s.
            Between(1.5f + step, 1.5f + step, ghosts[0].time);
            Between(step, step, ghosts[2].time - ghosts[1].time);
            // The open hole's x scale is 2, compared to two decimal places.
            Assert.Equal(2f, fly.blackHole.transform.localScale.x, 2);

            // Each rises 10 s and comes back 10 s; the third back shuts the hole.
            Assert.True(Host.RunUntil(() => !fly.blackHole.activeSelf, 25, Tick));
            // The hole closes 20.5 s after the third ghost appears, once countHide reaches 3.
            Between(20.5f, 20.5f, Time.time - ghosts[2].time);
            Assert.Equal(3, fly.countHide);
            Host.Run(0.6f, Tick);
            // 0.6 s later every ghost is hidden as well.
            Assert.All(fly.listGhost, g => Assert.False(g.activeSelf));
        }

        [Fact]
        public void WrittenTrapsSpawnTheirHazardsWhereTheirNamesSay()
        {
            traps.trapPoison.Active();
            traps.trapRocket.Active();
            traps.trapTotem.Active();
            traps.trapWall.Active();
            traps.trapWeb.Active();
            Host.Run(3.1f, Tick);
            // Checks the count range, a spawn time 1 to 3 s in, x within plus or minus x, and y
            // within the range; equal ends, as for rockets and walls, mean a fixed height.
            void Check(string kind, int min, int max, float x, float yMin, float yMax)
            {
                var spawned = Log(kind);
                Assert.InRange(spawned.Count, min, max);
                Assert.All(spawned, s =>
                {
                    Between(1, 3, s.time);
                    Assert.InRange(s.pos.x, -x, x);
                    Assert.InRange(s.pos.y, yMin, yMax);
                });
            }
            Check("PoisonArena", 1, 3, 3, -5, 0);
            Check("TrapRocket", 2, 4, 3.5f, 7, 7);
            Check("TotemArena", 1, 2, 3, 2, 5);
            // The wall trap makes exactly one wall, at y 7.
            Check("WallArena", 1, 1, 2, 7, 7);
            Check("WebSpider", 1, 2, 3, -5, 0);
        }

        [Fact]
        public void ShipSkillsFireOnTheirPeriodUntilStopped()
        {
            const float dt = 0.1f;
            // All five ship skills are started at time 0, so the spawn times below can be taken
            // modulo each period.
            traps.ActiveSkillShip((int)ObjID.BRONZE_SHIP);
            traps.ActiveSkillShip((int)ObjID.SILVER_SHIP);
            traps.ActiveSkillShip((int)ObjID.GOLD_SHIP);
            traps.ActiveSkillShip((int)ObjID.IMMORTAL_SHIP);
            traps.ActiveSkillShip((int)ObjID.PLATINUM_SHIP);
            // Frozen: 5 s of freeze every 60 s.
            Assert.True(traps.isFrozen);
            Host.Run(5.1f, dt);
            // The freeze ends after 5 s and comes back by 60 s.
            Assert.False(traps.isFrozen);
            Host.Run(55, dt);
            Assert.True(traps.isFrozen);

            Host.Run(66, dt);
            traps.StopSkillShip((int)ObjID.BRONZE_SHIP);
            // The run now totals 5.1 + 55 + 66 + 74 = 200.1 s, with the bronze skill stopped at
            // 126.1 s.
            Host.Run(74, dt);
            // Explosions every 60 s (blast 3-5 s in), rockets and gifts every 80 s (1-3 s and 4-18 s in).
            void Cycles(string kind, float period, float from, float to, params int[] cycles)
            {
                var spawned = Log(kind);
                Assert.All(spawned, s => Between(from, to, s.time % period));
                // Only explosions would otherwise reach cycle 3 (a blast near 183 s) before 200.1
                // s, so cycles 0, 1 and 2 alone show that stopping the bronze skill ended them.
                // For example, a rocket at 161.8 s gives 161.8 % 80 = 1.8, cycle 2.
                Assert.Equal(cycles, spawned.Select(s => (int)(s.time / period)).Distinct());
            }
            Cycles("FxTrapExplose", 60, 3, 5, 0, 1, 2);
            Cycles("TrapRocket", 80, 1, 3, 0, 1, 2);
            Cycles("Drone1_Gift", 80, 4, 18, 0, 1, 2);
        }
    }
}
