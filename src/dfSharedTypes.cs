/*
 * Delegate and interface types shared by the df UI controls. The delegates are event handler
 * signatures grouped by a dfEventCategory attribute. The interfaces are contracts for control
 * hosts, multi-pass rendering, touch input sources, virtualized scroll tiles, data binding, input,
 * observable values, pooling and text rendering.
 */
using UnityEngine;
using System.Collections.Generic;

[dfEventCategory("Child Controls")]
public delegate void ChildControlEventHandler(dfControl container, dfControl child);

[dfEventCategory("General")]
public delegate void ControlCallbackHandler(dfControl control);

[dfEventCategory("Mouse Input")]
public delegate void ControlMultiTouchEventHandler(dfControl control, dfTouchEventArgs touchData);

[dfEventCategory("Drag and Drop")]
public delegate void DragEventHandler(dfControl control, dfDragEventArgs dragEvent);

[dfEventCategory("Focus")]
public delegate void FocusEventHandler(dfControl control, dfFocusEventArgs args);

[dfEventCategory("Keyboard Input")]
public delegate void KeyPressHandler(dfControl control, dfKeyEventArgs keyEvent);

[dfEventCategory("Mouse Input")]
public delegate void MouseEventHandler(dfControl control, dfMouseEventArgs mouseEvent);

/// <summary>
/// Generic in the value type, so one handler shape covers property changes of any type.
/// </summary>
[dfEventCategory("Properties")]
public delegate void PropertyChangedEventHandler<T>(dfControl control, T value);

/// <summary>
/// Offers four ways to add a child: by generic type, by System.Type, as an existing control, or
/// from a prefab.
/// </summary>
public interface IDFControlHost {
	T AddControl<T>() where T : dfControl;
	dfControl AddControl(System.Type controlType);
	void AddControl(dfControl child);
	dfControl AddPrefab(GameObject prefab);
}

public interface IDFMultiRender {
	dfList<dfRenderData> RenderMultiple();
}

public interface IDFTouchInputSource {
	int TouchCount { get; }
	IList<dfTouchInfo> Touches { get; }
	void Update();
	dfTouchInfo GetTouch(int index);
}

public interface IDFVirtualScrollingTile {
	int VirtualScrollItemIndex { get; set; }
	void OnScrollPanelItemVirtualize(object backingListItem);
	dfPanel GetDfPanel();
}

public interface IDataBindingComponent {
	bool IsBound { get; }
	void Bind();
	void Unbind();
}

/// <summary>
/// Mirrors the key, axis and mouse queries of Unity's Input class, so input can be supplied from
/// another source.
/// </summary>
public interface IInputAdapter {
	bool GetKeyDown(KeyCode key);
	bool GetKeyUp(KeyCode key);
	float GetAxis(string axisName);
	Vector2 GetMousePosition();
	bool GetMouseButton(int button);
	bool GetMouseButtonDown(int button);
	bool GetMouseButtonUp(int button);
}

public interface IObservableValue {
	object Value { get; }
	bool HasChanged { get; }
}

public interface IPoolable {
	void Release();
}

public interface IRendersText {
	void UpdateFontInfo();
}
