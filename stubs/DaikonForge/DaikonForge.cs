// Stand-in for the Daikon Forge GUI controls the game's scripts use: each control holds its
// values (visible, enabled, opacity, text, fill, scroll position...) and draws nothing. Written
// from the scripts' calls; not Daikon Forge's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class dfControl : MonoBehaviour
{
	public bool IsVisible = true;
	public bool IsEnabled = true;
	public bool IsInteractive = true;
	public float Opacity = 1;
	public Color Color = Color.white;
	public void BringToFront() { }
	public void SendToBack() { }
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
public class dfMouseEventArgs { }
public class dfTouchEventArgs : dfMouseEventArgs { }
public class dfDragEventArgs { }
public class dfFocusEventArgs { }
public class dfKeyEventArgs { }
