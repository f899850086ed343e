/*
 * Checks that CameraFollow.ShakeCamera moves the camera off its start, that a second shake kills
 * the first tween (read from the private twnShake field through reflection), and that the camera
 * glides back to (0, 0, -10). The player's SafeLife stays true during the shake and is false 0.7 s
 * after the camera returns.
 */
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraFollowTests : EngineTest
    {
        [Fact]
        public void ShakeGlidesBackToTheStartAndASecondShakeKillsTheFirst()
        {
            Player player = Host.Wire(Make<Player>());
            var go = new GameObject("Main Camera");
            go.transform.position = new Vector3(0, 0, -10);
            var cam = go.AddComponent<CameraFollow>();
            // One step before shaking lets the camera settle at its start position.
            Host.Step();

            cam.ShakeCamera();
            Host.Run(0.5f);
            Assert.NotEqual(cam.oriPos, cam.transform.position);
            Assert.True(player.SafeLife);
            var first = (Tween)typeof(CameraFollow).GetField("twnShake", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cam);
            cam.ShakeCamera();
            Assert.False(first.IsActive());

            Host.Run(1.1f);
            Assert.NotEqual(cam.oriPos, cam.transform.position);
            Host.Run(0.3f);
            Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
            Host.Run(0.7f);
            Assert.False(player.SafeLife);
        }
    }
}
