using System.Collections;
using System.IO;
using GameDevWare.Serialization;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Base for one game-server call, as ARRequestBehaviour is for analytics: the request goes as a
/// MessagePack body, a failed attempt is tried again up to tryRequestMax, the last failure reaches
/// OnError, and the decoded reply (null for an empty body) reaches Process.
/// </summary>
public class RequestBehaviour<Req, Res> : MonoBehaviour where Req : class where Res : class
{
    int tryRequest, tryRequestMax;

    protected virtual string Url
    {
        get { return "http://game-server.example/api1/as/pack"; }
    }

    public virtual void OnError(string error)
    {
        Debug.LogError("OnError " + error);
    }

    public virtual void Process(Res data)
    {
    }

    public void PostRequest(Req request, int timeout = 10, int tryRequestMax = 1)
    {
        tryRequest = 1;
        this.tryRequestMax = tryRequestMax;
        StartCoroutine(IPostRequest(request, timeout));
    }

    IEnumerator IPostRequest(Req request, int timeout)
    {
        using (UnityWebRequest uwr = new UnityWebRequest(Url, UnityWebRequest.kHttpVerbPOST))
        {
            uwr.timeout = timeout;
            MemoryStream stream = new MemoryStream();
            MsgPack.Serialize(request, stream, SerializationOptions.SuppressTypeInformation);
            uwr.uploadHandler = new UploadHandlerRaw(stream.ToArray());
            uwr.downloadHandler = new DownloadHandlerBuffer();
            uwr.SetRequestHeader("Content-Type", "application/json");
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError("Error While Sending: " + uwr.error);
                if (tryRequest < tryRequestMax)
                {
                    tryRequest++;
                    StartCoroutine(IPostRequest(request, timeout));
                }
                else
                    OnError(uwr.error);
            }
            else
            {
                byte[] data = uwr.downloadHandler.data;
                Process(data.Length == 0 ? null : MsgPack.Deserialize<Res>(new MemoryStream(data)));
            }
        }
    }
}
