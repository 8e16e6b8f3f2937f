using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    /// <summary>
    /// Used to describe severity of FPS-drops or approaching memory limit.
    /// </summary>
    public enum FPSLevel : byte
    {
        ///<summary>It's all OK now!</summary>
        Normal,
        ///<summary>Nothing seriously wrong yet, but better to pay more attention to performance.</summary>
        Warning,
        ///<summary>Danger! FPS is awful or memory level is close to the application limits.</summary>
        Critical
    }
}
