// Stand-in for UnityEngine.Playables: a timeline's director, only switched on and off.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour { }
}
