// Stand-in for FMOD Studio's C# API (FMOD and FMOD.Studio): event instances keep their event path, their parameters
// and whether they play; no sound is made.
using System.Collections.Generic;
using FMODUnity;

namespace FMOD
{
    public enum RESULT { OK, ERR_INVALID_HANDLE }
}

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

    // A handle, as FMOD's: copies of one instance share its state; a default one is invalid.
    public struct EventInstance
    {
        internal sealed class State
        {
            public string path;
            public bool playing;
            public bool released;
            public readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        }

        internal State state;

        internal EventInstance(string path) { state = new State { path = path }; }

        public RESULT start()
        {
            if (state == null) return RESULT.ERR_INVALID_HANDLE;
            state.playing = true;
            FMODPlayed.Events.Add(state.path);
            return RESULT.OK;
        }

        public RESULT stop(STOP_MODE mode)
        {
            if (state == null) return RESULT.ERR_INVALID_HANDLE;
            state.playing = false;
            return RESULT.OK;
        }

        // Marks the instance to be freed once it stops; it plays on until then.
        public RESULT release()
        {
            if (state == null) return RESULT.ERR_INVALID_HANDLE;
            state.released = true;
            return RESULT.OK;
        }

        public RESULT setParameterByName(string name, float value, bool ignoreseekspeed = false)
        {
            if (state == null) return RESULT.ERR_INVALID_HANDLE;
            state.parameters[name] = value;
            return RESULT.OK;
        }

        // A parameter never set is at its default, 0. Without seek speeds, the final value is the value set.
        public RESULT getParameterByName(string name, out float value, out float finalvalue)
        {
            // A name never set gives OK and 0 here; FMOD returns an error for a parameter the
            // event does not have.
            value = 0f;
            if (state != null) state.parameters.TryGetValue(name, out value);
            finalvalue = value;
            return state == null ? RESULT.ERR_INVALID_HANDLE : RESULT.OK;
        }
    }
}
