/*
 * Declares bloom HDR choices (auto, on, off) and two screen blend modes.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }
    public enum BloomScreenBlendMode
    {
        Screen,
        Add,
    }
}
