using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The battle scene's mode flags, lives and state.
/// </summary>
public class GameManager : SingletonGame<GameManager>
{
    public enum State
    {
        Playing,
        WaitWin,
        Reward,
        GameOver,
        WinMulti,
        LoseMulti,
        Win4Pvp,
        Lose4PvP,
        None
    }

    public static int levelScene;
    public static State state;

    public GameHud hud;
    public int startShip, endlessLife, countMove;
    public bool isCampaign, endless, bossCampaign, multiPlayer, fourPvP, isEvent;

    protected override void Awake()
    {
        base.Awake();
        MGEffectManager.Init();
    }

    public GamePlayMode GetGameMode()
    {
        if (multiPlayer || fourPvP)
            return GamePlayMode.PVP;
        if (endless)
            return GamePlayMode.Endless;
        if (bossCampaign)
            return GamePlayMode.BossCampaign;
        return isEvent ? GamePlayMode.Event : GamePlayMode.Campaign;
    }

    public void LoseLife()
    {
        endlessLife--;
    }

    public void SaveLife()
    {
        PlayerPrefs.SetInt("endlessLife", endlessLife);
    }

    /// <summary>
    /// The alive enemies are slowed for the time, as a chilled hit slows one.
    /// </summary>
    public void SuperSlowAll(float time)
    {
        foreach (Enemy e in aliveEnemies)
            e.ApplySlowed(time, 0.5f);
    }

    public static List<Enemy> aliveEnemies = new List<Enemy>();
    public static int difficultLevelCampaign;
    public static float timeGameOver;
    public bool pvpTeam, isTournament, isBossWorld, isClanBoss, bossWorld;

    /// <summary>
    /// A dropped drone blocks the next drone drop until ReCheckDropMini's time has passed.
    /// </summary>
    public bool isDropMini;
    public TrapManager trapManager;

    public void ReCheckDropMini()
    {
        CancelInvoke("AllowDropMini");
        Invoke("AllowDropMini", 30f);
    }

    void AllowDropMini()
    {
        isDropMini = false;
    }

    /// <summary>
    /// A killed boss gives the player a crystal.
    /// </summary>
    public void DropCrystal()
    {
        DecodeData.Set(GAMESTATE.CRYSTAl, DecodeData.Get(GAMESTATE.CRYSTAl, 0) + 1);
    }

    /// <summary>
    /// Campaign levels played above the easiest difficulty schedule extra power drops.
    /// </summary>
    public bool IsAffectDiffiult()
    {
        return isCampaign && difficultLevelCampaign > 0;
    }

    public int GetLevelBullPlayer()
    {
        return PlayerController.Instance.levelBull;
    }

    public virtual void Start()
    {
    }

    public static int goldMake, difficultLevelBoss;
    public static bool relifeInlevel;
    public bool isWinSpecialMode;
    public int dieByBossCampaign;

    /// <summary>
    /// Ends the endless run: the saved run is dropped and its result panel opens.
    /// </summary>
    public void ShowEndLess()
    {
        state = State.GameOver;
        PlayerPrefs.SetInt("SaveGameNew", 0);
        UIGameplay.instance.uiEndless.SetActive(true);
    }

    static JsonData _configGame;

    /// <summary>
    /// The game's settings (Resources/ConfigGame), read on first use.
    /// </summary>
    public static JsonData configGame
    {
        get
        {
            if (_configGame == null)
                _configGame = JsonMapper.ToObject(Resources.Load<TextAsset>("ConfigGame").text);
            return _configGame;
        }
    }

    /// <summary>
    /// The nearest alive enemy within range of the position (any distance when range is negative),
    /// leaving out those in exclude; null when there is none.
    /// </summary>
    public Enemy GetClosestEnemyInRange(Vector3 position, float range, List<Enemy> exclude)
    {
        Enemy closest = null;
        foreach (Enemy e in GetEnemiesInRange(position, range, exclude))
            if (closest == null || (e.transform.position - position).sqrMagnitude < (closest.transform.position - position).sqrMagnitude)
                closest = e;
        return closest;
    }

    public Enemy GetRandomEnemyInRange(Vector3 position, float range, List<Enemy> exclude)
    {
        List<Enemy> found = GetEnemiesInRange(position, range, exclude);
        return found.Count > 0 ? found[Random.Range(0, found.Count)] : null;
    }

    List<Enemy> GetEnemiesInRange(Vector3 position, float range, List<Enemy> exclude)
    {
        return aliveEnemies.FindAll(e => e != null && e.gameObject.activeInHierarchy && !exclude.Contains(e) && (range < 0 || (e.transform.position - position).magnitude <= range));
    }

    /// <summary>
    /// The boss of a clan boss fight: the battle's one boss controller.
    /// </summary>
    public MGBossController clanBossController
    {
        get { return MGBossController.instance; }
    }
}
