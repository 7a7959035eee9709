/*
 * Serializable choice of button entry animation, with GetIn as 0 and the default and Scale as 1.
 */
using System;

[Serializable]
public enum ButtonAnimationIn
{
	GetIn, 
	Scale
}
