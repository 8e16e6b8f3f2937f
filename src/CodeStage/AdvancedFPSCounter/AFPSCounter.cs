using CodeStage.AdvancedFPSCounter.Labels;
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    /// <summary>
    /// Operation modes for the counter.
    /// </summary>
    public enum OperationMode : byte
    {
        ///<summary>Disabled counter is 100% disabled and not usable. Use if you don't need FPS counter currently, but going to use it in future.</summary>
        Disabled,
        ///<summary>No GUI is processed and no SkinManager needed in this mode.</summary>
        Background,
        ///<summary>Most accurate mode: real FPS, average FPS and memory are calculated and process GUI.</summary>
        Normal
    }
}

namespace CodeStage.AdvancedFPSCounter.Labels
{
    /// <summary>
    /// Screen anchors for the counter labels.
    /// </summary>
    public enum LabelAnchor : byte
    {
        /// <summary>
        /// The underlying type is byte. An int cast here outside 0 to 5 gives a value with no named
        /// member.
        /// </summary>
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
        UpperCenter,
        LowerCenter
    }
}
