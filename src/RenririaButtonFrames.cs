/*
 * Extension methods that force a Button or Axis into a state for a given number of frames and then
 * release it, using Coroutine.Instance.WaitForFrames for the wait.
 */
using System.Collections;
using System.Collections.Generic;
using Otter;

namespace GiraffeRoller
{
    public static class RenririaButtonFrames
    {
        /// <summary>
        /// These are iterators, so calling one runs nothing on its own. The state is forced only
        /// when a coroutine runner starts iterating it, and released only after the wait completes.
        /// </summary>
        public static IEnumerator Press(this Button button, int frames)
        {
            button.ForceState(true);
            yield return Coroutine.Instance.WaitForFrames(frames);
            button.ReleaseState();
        }

        public static IEnumerator PressX(this Axis axis, float amount, int frames)
        {
            axis.ForceStateX(amount);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }

        public static IEnumerator PressY(this Axis axis, float amount, int frames)
        {
            axis.ForceStateY(amount);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }

        public static IEnumerator Press(this Axis axis, float x, float y, int frames)
        {
            axis.ForceState(x, y);
            yield return Coroutine.Instance.WaitForFrames(frames);
            axis.ReleaseState();
        }
    }
}
