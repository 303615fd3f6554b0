using UnityEngine;

//! Orientation enum used when requesting the current web view orientate to landscape or portrait
public enum UniWebViewOrientation
{
	//! Portrait orientation
	Portrait			=0,
	//! Landscape orientation
	LandScape			=1,
};

//! Screen rotation enum used when receiving the UniWebViewOnScreenRotation callback from plugin
public enum ScreenRotation
{
    //! Indicates screen is vertical now
    Vertical = 0,
    //! Indicates screen is horizontal now
    Horizontal = 1,
};

//! Edge enum used to define transition edge of transition animation of webview.
public enum UniWebViewTransitionEdge
{
	//! None edge. No transition animation will perform while calling Show().
	None			=0,
	//! Top edge. Web view will transit from top of current screen.
	Top				=1,
	//! Left edge. Web view will transit from left side of current screen.
	Left			=2,
	//! Bottom edge. Web view will transit from bottom of current screen.
	Bottom			=3,
	//! Right edge. Web view will transit from right side of current screen.
	Right			=4,
};
