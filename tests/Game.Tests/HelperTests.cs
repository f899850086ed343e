/*
 * Exercises small MonoBehaviour helpers one at a time: each is created with Make, given public
 * fields, then advanced with Host.Step for one frame or Host.Run for a span of seconds before
 * transforms, texts and active flags are read back. Several tests build the GameObject inactive
 * and set fields before activating it, so the enable-time setup sees the configured values rather
 * than defaults. Some helpers read static state, such as the ItemManager flags or
 * MGAnimShake.targets, which the tests set or check as well.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class HelperTests : EngineTest
    {
        [Fact]
        public void FpsCounterShowsTheIntervalAverage()
        {
            var fps = Make<FPS_CSharp>();
            fps.txt = fps.gameObject.AddComponent<Text>();
            // The counter is expected to report 50 over the 0.22-second run rather than a single
            // frame's rate, and to write it as "FPS - 50".
            Host.Run(0.22f);
            Assert.Equal(50, fps.frameRate);
            Assert.Equal("FPS - 50", fps.txt.text);
        }

        [Fact]
        public void ButtonLayoutScalesOnHoverAndResetsToOne()
        {
            var layout = Make<UIButtonLayout>();
            // The starting scale is 2, yet hovering gives 1.08 on x and y with z at 1, and exiting
            // gives exactly one, so the scale is set from unit size and not from the starting
            // scale.
            layout.transform.localScale = new Vector3(2, 2, 2);
            Host.Step();
            layout.OnPointerEnter(new PointerEventData(null));
            Assert.Equal(new Vector3(1.08f, 1.08f, 1), layout.transform.localScale);
            layout.OnPointerExit(new PointerEventData(null));
            Assert.Equal(Vector3.one, layout.transform.localScale);
        }

        [Fact]
        public void TextLabelsNameTheModeToSwitchTo()
        {
            var drag = Make<UpdateTextValue>();
            drag.mesh = drag.gameObject.AddComponent<TextMesh>();
            drag.isDrag = true;
            // The static ItemManager flags are set along with the component's own flag because the
            // expected labels assume them: "Touch" while dragging, "Center" once drag is off.
            ItemManager.isDrag = true;
            ItemManager.isBottom = false;
            Host.Step();
            Assert.Equal("Touch", drag.mesh.text);
            drag.isDrag = false;
            // UpdateText refreshes the label directly, with no frame needed after the field
            // change.
            drag.UpdateText();
            Assert.Equal("Center", drag.mesh.text);
        }

        [Fact]
        public void AutoDisableHidesAfterItsLifeTimeUnlessNegative()
        {
            var timed = Make<AutoDisable>();
            // A life time of 0.5 keeps the object active at 0.4 seconds and has hidden it by 0.6,
            // while the second instance keeps its default and stays active.
            timed.SetLifeTime(0.5f);
            var kept = Make<AutoDisable>();
            Host.Run(0.4f);
            Assert.True(timed.gameObject.activeSelf);
            Host.Run(0.2f);
            Assert.False(timed.gameObject.activeSelf);
            Assert.True(kept.gameObject.activeSelf);

            // Toggling off and on restarts the timer, and with lifeTime -1 set before re-enabling,
            // the object stays active through a full second.
            timed.gameObject.SetActive(true);
            timed.gameObject.SetActive(false);
            timed.lifeTime = -1;
            timed.gameObject.SetActive(true);
            Host.Run(1);
            Assert.True(timed.gameObject.activeSelf);
        }

        [Fact]
        public void SpinnersTurnAroundZ()
        {
            var go = new GameObject("Spin");
            // Configured while inactive so that enabling uses speed 90, a 0.5 start delay, an
            // empty random table and reverseOnNegX with the object at x -1.
            go.SetActive(false);
            go.transform.position = new Vector3(-1, 0, 0);
            var spin = go.AddComponent<MGSpin>();
            spin.randomOnEnable = new float[0];
            spin.speed = 90;
            spin.startDelay = 0.5f;
            spin.reverseOnNegX = true;
            go.SetActive(true);
            // After exactly the 0.5-second delay the angle is still 0. One more second at 90
            // degrees per second, reversed because x is negative, gives -90, which eulerAngles
            // reads back as 270.
            Host.Run(0.5f);
            Assert.Equal(0, go.transform.eulerAngles.z, 2);
            Host.Run(1);
            Assert.Equal(270, go.transform.eulerAngles.z, 1);

            var roll = Make<RollObject>();
            // RollObject has no delay, so 45 degrees per second for one second ends at 45 on local
            // z.
            roll.speedRoll = 45;
            Host.Run(1);
            Assert.Equal(45, roll.transform.localEulerAngles.z, 1);
        }

        [Fact]
        public void ShakerAlternatesAndRestoresItsTarget()
        {
            var target = new GameObject("Part").transform;
            var go = new GameObject("Shaker");
            // Enabling moves the target at once to oriPos minus 0.05 on y, and the next frame to
            // plus 0.05.
            go.SetActive(false);
            var shake = go.AddComponent<MGAnimShake>();
            shake.target = target;
            shake.oriPos = new Vector3(1, 1, 0);
            go.SetActive(true);
            Assert.Equal(new Vector3(1, 0.95f, 0), target.localPosition);
            Host.Step();
            Assert.Equal(new Vector3(1, 1.05f, 0), target.localPosition);
            // Disabling puts the target back at oriPos and leaves the static targets list empty.
            go.SetActive(false);
            Assert.Equal(shake.oriPos, target.localPosition);
            Assert.Empty(MGAnimShake.targets);
        }

        [Fact]
        public void AttachedObjectsFollowColourAndExistence()
        {
            var source = Make<SpriteRenderer>();
            source.color = Color.red;
            // MGAttachColor copies the source renderer's colour onto its own SpriteRenderer within
            // one frame.
            var copy = Make<SpriteRenderer>().gameObject.AddComponent<MGAttachColor>();
            copy.target = source;
            Host.Step();
            Assert.Equal(Color.red, copy.GetComponent<SpriteRenderer>().color);

            var one = new GameObject("One");
            var two = new GameObject("Two");
            var owner = new GameObject("Owner");
            owner.SetActive(false);
            owner.AddComponent<MGAttachExistance>().target = one;
            // A null entry sits in targets, yet the other target must still follow: enabling the
            // owner activates both targets, disabling hides them, and destroying the owner
            // destroys them too.
            owner.AddComponent<MGAttachExistanceGrp>().targets = new[] { two, null };
            one.SetActive(false);
            two.SetActive(false);
            owner.SetActive(true);
            Assert.True(one.activeSelf && two.activeSelf);
            owner.SetActive(false);
            Assert.False(one.activeSelf || two.activeSelf);
            Object.Destroy(owner);
            Assert.True(one == null && two == null);
        }

        [Fact]
        public void WingInvertMirrorsAcrossX()
        {
            var wing = Make<MGAttachWingInvert>();
            wing.target = new GameObject("Mirror").transform;
            wing.transform.localPosition = new Vector3(2, 1, 0);
            wing.transform.rotation = Quaternion.Euler(0, 0, 30);
            wing.transform.localScale = new Vector3(1, 2, 1);
            // Refresh mirrors across x: position x goes from 2 to -2, rotation z from 30 to -30
            // (read as 330) and scale x from 1 to -1, while the other parts are kept.
            wing.Refresh();
            Assert.Equal(new Vector3(-2, 1, 0), wing.target.localPosition);
            Assert.Equal(330, wing.target.localEulerAngles.z, 2);
            Assert.Equal(new Vector3(-1, 2, 1), wing.target.localScale);
        }

        [Fact]
        public void DialogPlaysAfterItsDelayAndFinishes()
        {
            var container = new GameObject("Dialog");
            var go = new GameObject("Anim");
            go.SetActive(false);
            go.transform.SetParent(container.transform);
            var dialog = go.AddComponent<MGAnimEventDialog>();
            dialog.anim = go.AddComponent<Animator>();
            dialog.container = container;
            // With showDelay 0.3 no animator state is set at 0.2 seconds, and "UI_Show" has been
            // played by 0.4.
            dialog.showDelay = 0.3f;
            dialog.disableOnly = true;
            go.SetActive(true);
            Host.Run(0.2f);
            Assert.Null(dialog.anim.currentState);
            Host.Run(0.2f);
            Assert.Equal("UI_Show", dialog.anim.currentState);
            // With disableOnly, OnFinish only deactivates the container; once it is false, the
            // container is destroyed.
            dialog.OnFinish();
            Assert.False(container.activeSelf);
            dialog.disableOnly = false;
            dialog.OnFinish();
            Assert.True(container == null);
        }

        [Fact]
        public void StartButtonOpensTheLevelChoice()
        {
            var home = Make<ButtonHomeController>();
            // StartGame has the ChoseLevel scene active within a second, and the home controller
            // is destroyed with the scene it was in.
            home.StartGame();
            Host.Run(1);
            Assert.Equal("ChoseLevel", SceneManager.GetActiveScene().name);
            Assert.True(home == null);
        }

        [Fact]
        public void CoroutineWithDataKeepsTheLastYield()
        {
            var owner = Make<QuestManager>();
            // Construction starts the routine at once, so result already holds the first yield, 1,
            // and after the 0.05-second wait it ends on "done", the last value yielded.
            var data = new CoroutineWithData(owner, Count());
            Assert.Equal(1, data.result);
            Host.Run(0.1f);
            Assert.Equal("done", data.result);
        }

        /// <summary>
        /// Yields a value, a short wait and a final value, so result can be checked before and
        /// after time passes.
        /// </summary>
        static IEnumerator Count()
        {
            yield return 1;
            yield return new WaitForSeconds(0.05f);
            yield return "done";
        }
    }
}
