// Stand-in for the Daikon Forge GUI controls the game's scripts use: each control holds its
// values (visible, enabled, opacity, text, fill, scroll position...) and draws nothing. Written
// from the scripts' calls; not Daikon Forge's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class dfControl : MonoBehaviour
{
	static int order;
	public bool IsVisible = true;
	public bool IsEnabled = true;
	public bool IsInteractive = true;
	public float Opacity = 1;
	public Color Color = Color.white;
	public int ZOrder;
	public void BringToFront() { ZOrder = ++order; }
	public void SendToBack() { ZOrder = -(++order); }
}

public class dfPanel : dfControl { }
public class dfButton : dfControl { public string Text = ""; }
public class dfLabel : dfControl { public string Text = ""; }
public class dfSprite : dfControl { public float FillAmount = 1; }
public class dfTextureSprite : dfControl { public Texture Texture; }
public class dfScrollPanel : dfPanel { public Vector2 ScrollPosition; }
public class dfSlider : dfControl { public float Value; }

/// <summary>Binds a control's event to a method; the binding itself does nothing here.</summary>
public class dfEventBinding : MonoBehaviour { }

public class dfTweenVector3 : MonoBehaviour
{
	public bool IsPlaying;
	public void Play() { IsPlaying = true; }
}

[AttributeUsage(AttributeTargets.All)]
public sealed class dfEventCategoryAttribute : Attribute
{
	public string Category;
	public dfEventCategoryAttribute(string category) { Category = category; }
}

public class dfList<T> : List<T> { }
public class dfRenderData { }
public class dfTouchInfo { }
public class dfControlEventArgs { public dfControl Source; public bool Used; }
public class dfMouseEventArgs : dfControlEventArgs { }
public class dfTouchEventArgs : dfMouseEventArgs { }
public class dfDragEventArgs : dfControlEventArgs { }
public class dfFocusEventArgs : dfControlEventArgs { }
public class dfKeyEventArgs : dfControlEventArgs { }
