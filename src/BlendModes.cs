/*
 * Serializable list of named blend modes, from Normal through the dodge, burn and light families
 * to AlphaBlend; declaration order sets each member's underlying integer, starting at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public enum BlendModes
{
    Normal,
    Lighten,
    Darken,
    Multiply,
    MultiplyDouble,
    Average,
    Add,
    AddSmooth,
    Subtract,
    Difference,
    Negation,
    Screen,
    Exclusion,
    Overlay,
    SoftLight,
    HardLight,
    ColorDodge,
    ColorBurn,
    LinearDodge,
    LinearBurn,
    LinearLight,
    VividLight,
    PinLight,
    HardMix,
    Reflect,
    Glow,
    Phoenix,
    AlphaBlend
}
