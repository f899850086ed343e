/*
 * Exercises the player's ship in a battle scene made by BattleScene. It covers enemy hits, lives
 * in endless mode, the temperature states and their effect on the gun, and the bomb and shield
 * items. Build resets the static game and item flags, wires the game manager, HUD, player
 * controller, reward UI and player, then steps one frame. Hit sends OnTriggerEnter2D to a target
 * with a tagged bullet that carries its damage. The boss tests reuse both helpers.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// The battle scene's managers and the player's ship, as the scene holds them.
    static class BattleScene
    {
        internal static Player Build(bool endless = false, int lives = 0)
        {
            // These values are static, so they are reset here or an earlier test's state would
            // carry into this battle.
            GameManager.state = GameManager.State.Playing;
            ItemManager.isInvi = ItemManager.life = ItemManager.powerUp = ItemManager.superPower = ItemManager.isSpecialDrone = ItemManager.isSpecialSkin = false;
            GameManager.difficultLevelCampaign = 0;
            var gm = Host.Wire(new GameObject("GameManager").AddComponent<GameManager>());
            Host.Wire(gm.hud);
            gm.endless = endless;
            gm.endlessLife = lives;
            var pc = Host.Wire(new GameObject("PlayerController").AddComponent<PlayerController>());
            Host.Wire(pc.currentMGShipSkin);
            Host.Wire(new GameObject("UIRewardAll").AddComponent<UIRewardAll>());
            // UIGameplay is not passed to Host.Wire; only its camera and save-me dialog fields are
            // filled.
            var ui = new GameObject("UIGameplay").AddComponent<UIGameplay>();
            ui.mCamera = new GameObject("Main Camera").AddComponent<CameraFollow>();
            ui.dialogSaveMe = new GameObject("SaveMe");
            Player player = Host.Wire(new GameObject("Player").AddComponent<Player>());
            Host.Step();
            return player;
        }

        internal static BulletController Hit(Component target, string tag, float dmg = 0)
        {
            var bullet = new GameObject("Bullet") { tag = tag }.AddComponent<BulletController>();
            bullet.dmg = dmg;
            // SendMessage calls OnTriggerEnter2D directly with the bullet's collider, as a physics
            // contact would.
            target.gameObject.SendMessage("OnTriggerEnter2D", bullet.gameObject.AddComponent<Collider2D>());
            return bullet;
        }
    }

    public class BattleShipTests : EngineTest
    {
        [Fact]
        public void EnemyBulletsCostALifeAndTheLastOneKills()
        {
            Player player = BattleScene.Build(endless: true, lives: 2);

            // Two lives: the first enemy bullet takes one.
            BattleScene.Hit(player, "Ebull");
            Assert.Equal(1, GameManager.Instance.endlessLife);
            Assert.False(player.isDie);
            // A second hit straight after the first takes nothing, so a hit leaves a window
            // without damage.
            BattleScene.Hit(player, "Ebull");
            Assert.Equal(1, GameManager.Instance.endlessLife);

            // After 3.1 seconds a hit lands again: the last life goes, the player dies, the ship
            // hides and the game is over.
            Host.Run(3.1f);
            BattleScene.Hit(player, "Ebull");
            Assert.Equal(0, GameManager.Instance.endlessLife);
            Assert.True(player.isDie);
            Assert.False(player.gameObject.activeSelf);
            Assert.Equal(GameManager.State.GameOver, GameManager.state);
        }

        [Fact]
        public void TemperatureStepsAreCappedFreezingStopsFiringAndDriftAndHeatKills()
        {
            Player player = BattleScene.Build();
            Animator gun = PlayerController.Instance.currentMGShipSkin.anim;

            // Three additions of 4 in one frame take effect after a step, and the result is
            // expected at 55 within two decimals.
            for (int i = 0; i < 3; i++) player.AddTempInFrame(4);
            Host.Step();
            Assert.Equal(55f, player.temperature, 2);

            // A temperature of 0 freezes the ship at once and stops the gun animation.
            player.temperature = 0;
            Assert.Equal(TemperatureState.frozen, player.tempState);
            Assert.Equal(0f, gun.speed);
            // The temperature holds at 0 for 2.9 seconds and is rising by 3.4; the ship is then
            // chilled and the gun runs at normal speed.
            Host.Run(2.9f);
            Assert.Equal(0f, player.temperature);
            Host.Run(0.5f);
            Assert.True(player.temperature > 0);
            Assert.Equal(TemperatureState.chilled, player.tempState);
            Assert.Equal(1f, gun.speed);

            // At 40 the gun keeps normal speed, at 80 the ship is burned and the gun runs at
            // TEMP_BURNED_ATKSPDMULT, and 100 kills.
            player.temperature = 40;
            Assert.Equal(1f, gun.speed);
            player.temperature = 80;
            Assert.Equal(TemperatureState.burned, player.tempState);
            Assert.Equal(Player.TEMP_BURNED_ATKSPDMULT, gun.speed);
            player.temperature = 100;
            Assert.True(player.isDie);
        }

        [Fact]
        public void BombHitsTheEnemiesOnScreenAndTheShieldBlocksHitsForItsTime()
        {
            Player player = BattleScene.Build();
            ItemInGamePlay items = Host.Wire(new GameObject("Items").AddComponent<ItemInGamePlay>());
            items.objShied.SetActive(false);
            Host.Wire(items.objShied.AddComponent<DownTimeShield>());
            // With hp 800 and 1500, one bomb kills the first and leaves the second at 500, so it
            // deals 1000 here.
            Enemy weak = EnemyScene.MakeEnemy<Enemy>(800);
            Enemy strong = EnemyScene.MakeEnemy<Enemy>(1500);
            Host.Step();

            items.BoomClick();
            // An enemy made after the click keeps its full hp, so the bomb hits only the enemies
            // present when it went off.
            Enemy late = EnemyScene.MakeEnemy<Enemy>(800);
            // The bomb also makes the player invincible, and that ends by 2.1 seconds.
            Assert.True(ItemManager.isInvi);
            Host.Run(1.1f);
            Assert.False(weak.gameObject.activeSelf);
            Assert.Equal(500f, strong.hp);
            Assert.Equal(800f, late.hp);
            Host.Run(1f);
            Assert.False(ItemManager.isInvi);

            // After the bomb the battle drops to slow motion; the shield is timed at full speed.
            Time.timeScale = 1;
            // With CARD_SHEILD_TIME at 1, the shield still blocks at 11.9 seconds with 1 shown; by
            // 12.1 the shield object is off and the next hit kills.
            DecodeData.Set(GAMESTATE.CARD_SHEILD_TIME, 1);
            items.InviClick();
            Host.Run(11.9f);
            BattleScene.Hit(player, "Ebull");
            Assert.False(player.isDie);
            Assert.Equal("1", items.GetComponentInChildren<DownTimeShield>().txtTime.text);
            Host.Run(0.2f);
            Assert.False(items.objShied.activeSelf);
            BattleScene.Hit(player, "Ebull");
            Assert.True(player.isDie);
        }

        [Fact]
        public void ABombDuringTheShieldLeavesThePlayerShielded()
        {
            Player player = BattleScene.Build();
            ItemInGamePlay items = Host.Wire(new GameObject("Items").AddComponent<ItemInGamePlay>());
            items.objShied.SetActive(false);
            Host.Step();

            // Both items make the player invincible; the bomb's invincibility ends by 2.1 seconds,
            // but that must not end the shield's, so the hit is blocked.
            items.InviClick();
            items.BoomClick();
            Host.Run(2.1f);
            BattleScene.Hit(player, "Ebull");
            Assert.False(player.isDie);
        }
    }
}
