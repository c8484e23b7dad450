/*
 * Shared bloom options: blend mode onto the screen, and HDR set to auto, on or off.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
  public enum BloomScreenBlendMode  {
    Screen = 0,
    Add = 1,
  }

  public enum HDRBloomMode {
    Auto = 0,
    On = 1,
    Off = 2,
  }
}
