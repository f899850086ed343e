// Stand-in for the 2D Laser Pack (TwoDLaserPack) line laser with the game's sub-beams: it keeps its
// scales, turns its first sub-beams on and spreads them over an arc, and draws nothing.
using UnityEngine;

namespace TwoDLaserPack
{
    public class LineBasedLaser : MonoBehaviour
    {
        public float laserStartScale = 1, laserEndScale = 1, laserTexScale = 1;
        public float minLaserTexScale = 0.1f, maxLaserTexScale = 1;
        public Transform[] subLasers = new Transform[0];

        public void ActiveSubList(int count)
        {
            for (int i = 0; i < subLasers.Length; i++) subLasers[i].gameObject.SetActive(i < count);
        }

        public void SetArcY(float min, float max)
        {
            for (int i = 0; i < subLasers.Length; i++)
            {
                Vector3 p = subLasers[i].localPosition;
                p.y = subLasers.Length == 1 ? (min + max) / 2 : Mathf.Lerp(min, max, i / (subLasers.Length - 1f));
                subLasers[i].localPosition = p;
            }
        }
    }
}
