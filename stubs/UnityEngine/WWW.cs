// Stand-in for the Unity engine (UnityEngine.WWW): a GET started when it is made, through
// UnityWebRequest (so GAME_SERVER applies); a coroutine yielding it resumes once it is done.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, System.IDisposable
    {
        readonly UnityWebRequest request;
        readonly UnityWebRequestAsyncOperation operation;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            operation = request.SendWebRequest();
        }

        public override bool keepWaiting
        {
            get { return !operation.isDone; }
        }

        public string error
        {
            get { return operation.isDone ? request.error : null; }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (operation.isDone && request.error == null)
                texture.LoadImage(request.downloadHandler.data);
        }

        public void Dispose()
        {
            request.Dispose();
        }
    }
}
