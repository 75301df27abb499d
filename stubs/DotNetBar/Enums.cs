// Stand-in for the DevComponents DotNetBar suite: the enumerations, with the members the callers name.
namespace DevComponents.AdvTree {
    /// <summary>
    /// Each enumeration in this file holds only the members the callers name, numbered from zero in
    /// order. The real enumerations have more members, so their numeric values, including any
    /// stored as integers, need not match these.
    /// </summary>
    public enum eNodeExpandVisibility { Auto, Hidden }
}
namespace DevComponents.DotNetBar {
    [System.Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8 }
    public enum eBackgroundImagePosition { Stretch, BottomCenter, BottomRight, TopCenter }
    public enum eBarType { Toolbar, StatusBar }
    public enum eBorderType { None, Etched, RaisedInner, SingleLine }
    public enum eButtonColor { Office2007, Blue, BlueOrb, BlueWithBackground, Office2007WithBackground, OrangeWithBackground }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eButtonTextAlignment { Center, Left }
    public enum eCheckBoxPosition { Left }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, ControlBackground, ItemBackground, ItemBackground2, ItemBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eCornerType { Inherit, Diagonal, Rounded, Square }
    public enum eDockSide { None, Bottom, Document }
    public enum eDotNetBarStyle { OfficeXP, Office2003, Office2007, Office2010, StyleManagerControlled, VS2005 }
    public enum eGrabHandleStyle { None, ResizeHandle }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eHotTrackingStyle { Default, Image }
    public enum eImagePosition { Left, Right, Top }
    public enum eItemAlignment { Near, Far }
    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }
    public enum eOrientation { Horizontal, Vertical }
    public enum eProgressItemType { Standard, Marquee }
    public enum eRibbonTabColor { Default, Green, Red, Yellow }
    public enum eShortcut { None, AltDown, CtrlA, CtrlB, CtrlC, CtrlD, CtrlE, CtrlF, CtrlG, CtrlH, CtrlI, CtrlJ, CtrlL, CtrlM, CtrlN, CtrlO, CtrlP, CtrlQ, CtrlR, CtrlS, CtrlShiftB, CtrlShiftD, CtrlShiftE, CtrlShiftM, CtrlShiftO, CtrlShiftR, CtrlShiftS, CtrlT, CtrlU, CtrlV, CtrlW, CtrlX, CtrlY, CtrlZ, Del, F1, F3, F5, F7, F8, Ins }
    public enum eSliderLabelPosition { Left, Right }
    public enum eStyle { Office2007Blue, Custom, Office2007Black, Office2007Silver, Office2007VistaGlass, Office2010Black, Office2010Blue, Office2010Silver, VisualStudio2010Blue, Windows7Blue }
    public enum eStyleBorderType { None, Etched, Solid }
    public enum eStyleTextAlignment { Near, Far }
    public enum eTabCloseButtonPosition { Left, Right }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
    public enum eTabStripAlignment { Top, Left }
    public enum eTabStripStyle { Flat, Metro, Office2007, Office2007Dock, VS2005DockContent }
    public enum eTooltipColor { Default, Office2007, Office2007Black, Office2007SilverGlass }
    public enum eVerticalItemsAlignment { Top, Middle }
}
namespace DevComponents.Editors {
    public enum eDateTimePickerFormat { Long, Time }
}
