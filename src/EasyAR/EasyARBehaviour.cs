/*
 * Unity component that sets up the EasyAR engine once with a key and forwards application pause,
 * resume and quit events to the engine.
 */
using UnityEngine;

namespace EasyAR
{
    public class EasyARBehaviour : MonoBehaviour
    {

        /// <summary>
        /// Key passed to InitializeEasyAR; the TextArea attribute shows it in the Inspector as a
        /// box of 1 to 10 lines.
        /// </summary>
        [TextArea(minLines: 1, maxLines: 10)]
        public string Key;

        /// <summary>
        /// Guards Initialize, so the call from Awake plus any explicit call initializes and builds
        /// only once per component.
        /// </summary>
        private bool initialized = false;

        protected virtual void Awake()
        {
            Initialize();
        }

        protected virtual void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                EasyAR.Engine.Pause();
            }
            else
            {
                EasyAR.Engine.Resume();
            }
        }

        protected virtual void OnApplicationQuit()
        {
            EasyAR.Engine.OnApplicationQuit();
        }

        public void Initialize()
        {
            if (initialized)
            {
                return;
            }
            // Set before the build, so a failed EasyBuild is logged but not retried by later
            // calls.
            initialized = true;
            ARBuilder.Instance.InitializeEasyAR(Key);
            if (!ARBuilder.Instance.EasyBuild())
            {
                Debug.LogError("fail to build AR");
            }
        }
    }
}
