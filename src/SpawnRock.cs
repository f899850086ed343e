/*
 * Spawns a wave of pooled stones from a JSON list under Resources/DataRockWave, one coroutine per
 * entry, each placed along the spawner's rotated axis after its delay and given bonus HP in
 * endless, multiPlayer or fourPvP games. Once every stone is out, the spawner destroys itself
 * either when play is running with no Stone left in the scene or after six seconds of Playing
 * state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class SpawnRock : BaseSpawner
{
    int count;
    float sec;
    bool startCheckEnd;
    public string nameData;
    public Vector3 posSpawn;
    int hpBonus=0;
    bool checkTime;
    public float checkt = 0;

    Transform mTransform;
    JsonData rockData;
    Stone stone;
    private void Awake()
    {
        mTransform = transform;
    }
    void Start()
    {
        // StartSpawn reads rockData, so Start must have run first; the spawner then hides itself
        // until activated.
        rockData = loadData(nameData);
        gameObject.SetActive(false);
    }

    public override void StartSpawn()
    {
        CheckCustomizeHP();
        checkTime = true;
        count = rockData.Count;
        for (int i = 0; i < rockData.Count; i++)
        {
            StoneObject stoneObject = new StoneObject();
            stoneObject.x = float.Parse(rockData[i]["x"].ToString());
            stoneObject.isDrop = bool.Parse(rockData[i]["isDrop"].ToString());
            stoneObject.point = int.Parse(rockData[i]["point"].ToString());
            stoneObject.type = int.Parse(rockData[i]["type"].ToString());
            // Drop chance rises with type: percentDrop 10 and type 2 give 16.
            stoneObject.percentDrop = int.Parse(rockData[i]["percentDrop"].ToString()) + 3 * stoneObject.type;
            stoneObject.hp = float.Parse(rockData[i]["hp"].ToString());
            stoneObject.speed = float.Parse(rockData[i]["speed"].ToString());
            stoneObject.delayTime = float.Parse(rockData[i]["delayTime"].ToString());
            StartCoroutine(SpawnStone(stoneObject));
        }
    }
    private void CheckCustomizeHP()
    {
        if (GameManager.Instance.endless || GameManager.Instance.multiPlayer || GameManager.Instance.fourPvP)
        {
            // The CalcCPRange result is turned into a zero-based index.
            int leagueIndex = (int)RoomManager.CalcCPRange() - 1;
            ChangeConfigHPAndSpeed(SingletonGame<LevelManager>.Instance.GetWave(), leagueIndex);
        }
    }
    public void ChangeConfigHPAndSpeed(int lvl, int leagueIndex)
    {
        // Integer math: level 6, index 1 gives (6/2)*2 = 6; level 25, index 1 gives 2*4 + 2*4 =
        // 16.
        if(lvl<10)
        {
            hpBonus = (lvl/2)* (leagueIndex + 1);
        }else{
            hpBonus = (lvl / 10) * (leagueIndex+3) + (leagueIndex + 1) * 4 ;
        }
    }

    IEnumerator SpawnStone(StoneObject stoneObject)
    {
        bool checkRL = false;
        // checkt is shared by all stone coroutines and reset by each; Update advances it while
        // checkTime is set.
        checkt = 0;
        while (GameManager.state == GameManager.State.Reward)
        {
            yield return null;
        }

        yield return new WaitForSeconds(stoneObject.delayTime);
        while (GameManager.state == GameManager.State.Reward)
        {
            checkRL = true;
            yield return null;
        }
        // If a Reward state occurred after the delay, waits again for delayTime minus (checkt -
        // timeGameOver - 2): delay 5, checkt 10, timeGameOver 4 give 1 second.
        if (checkRL)
        {
            yield return new WaitForSeconds(stoneObject.delayTime - (checkt - GameManager.timeGameOver - 2));
        }
        Vector3 posStone = posSpawn;
        // Offsets posSpawn by x along the spawner's z rotation: at 90 degrees an x of 2 moves the
        // stone 2 up in y.
        posStone.x += stoneObject.x * Mathf.Cos(mTransform.rotation.eulerAngles.z / 180 * Mathf.PI);
        posStone.y += stoneObject.x * Mathf.Sin(mTransform.rotation.eulerAngles.z / 180 * Mathf.PI);
        if (ItemManager.isSpecialMode)
        {
            stone = PoolUtils.Spawn<Stone>("StoneSpecial", posStone, mTransform.rotation);
        }
        else
        {

            stone = PoolUtils.Spawn<Stone>("Rock", posStone, mTransform.rotation);
        }
        stone.SetInfo(stoneObject.type, stoneObject.hp+ hpBonus, stoneObject.speed, stoneObject.isDrop, stoneObject.percentDrop, stoneObject.point);
        // After the last stone, polls CheckDestroy every 0.5 seconds starting in 3 seconds, while
        // Update separately destroys after 6 seconds of Playing time.
        count--;
        if (count <= 0)
        {
            startCheckEnd = true;
            InvokeRepeating("CheckDestroy", 3, 0.5f);
        }
    }
    void CheckDestroy()
    {
        if (GameManager.state == GameManager.State.Playing && FindObjectOfType<Stone>() == null)
        {
            Destroy(gameObject);
        }
    }
    private void Update()
    {
        if (checkTime) {
            checkt += Time.deltaTime;
        }
        if (startCheckEnd && GameManager.state == GameManager.State.Playing)
        {
            sec += Time.deltaTime;
            if (sec >= 6)
            {
                startCheckEnd = false;
                Destroy(gameObject);
            }
        }
    }
    public static JsonData loadData(string fileName)
    {

        // Returns null when the resource is missing.
        TextAsset ta = (TextAsset)Resources.Load("DataRockWave/" + fileName);
        if (ta != null)
            return JsonMapper.ToObject(ta.text);

        return null;
    }
}
