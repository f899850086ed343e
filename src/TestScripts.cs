/*
 * Posts a request to a fixed server URL in a coroutine. The request is MsgPack-serialized
 * according to its type and sent as a raw body, and the response bytes are handed to the Res
 * delegate as a new MemoryStream.
 */
using GameDevWare.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class TestScripts :Singleton<TestScripts>
{
    /// <summary>
    /// Must be assigned before a response arrives, since it receives every response that had no
    /// network error.
    /// </summary>
    public Action<MemoryStream> Res;
    public void Request(BraroTo.Message.BaseRequest req, BraroTo.Message.BaseResponse res, BraroTo.Message.AbiRequestType type)
    {
        var abiServerUrl = "http://game-server.example/api1/as/pack";
        StartCoroutine(IPostRequest(abiServerUrl, req, res, type));
        
    }
    private IEnumerator IPostRequest(string url, BraroTo.Message.BaseRequest req, BraroTo.Message.BaseResponse res, BraroTo.Message.AbiRequestType type)
    {
        
        using (UnityWebRequest uwr = new UnityWebRequest(url, "POST"))
        {
            MemoryStream stream = new MemoryStream();
            // Only these two types are serialized, and any other type posts an empty body.
            switch (type)
            {
                case BraroTo.Message.AbiRequestType.READ_WORLD_BOSS_CONFIG:
                    MsgPack.Serialize((BraroTo.Message.Impl.WorldBoss.ReadWorldBossConfigRequest)req,stream, GameDevWare.Serialization.SerializationOptions.SuppressTypeInformation);
                    break;
                case BraroTo.Message.AbiRequestType.JOIN_WORLD_BOSS:
                    MsgPack.Serialize((BraroTo.Message.Impl.WorldBoss.JoinWorldBossRequest)req, stream, GameDevWare.Serialization.SerializationOptions.SuppressTypeInformation);
                    break;
            }

            byte[] data = stream.ToArray();
            Debug.Log("Send: " + data.Length);
            uwr.uploadHandler = new UploadHandlerRaw(data);
            uwr.downloadHandler = new DownloadHandlerBuffer();
            uwr.SetRequestHeader("Content-Type", "application/json");
            yield return uwr.SendWebRequest();
            // Only network errors are logged; an HTTP error status still reaches Res with whatever
            // body came back.
            if (uwr.isNetworkError)
            {
                BPDebug.LogMessage("Error While Sending: " + uwr.error, true);
            }
            else
            {
                Res(new MemoryStream(uwr.downloadHandler.data));
            }
        }
    }
}
