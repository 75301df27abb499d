/*
 * Extension methods that show, hide or enable DotNetBar ribbon tabs and buttons while keeping
 * their containers consistent. Hiding the checked tab first checks a neighbouring visible tab.
 * Hiding the last visible button in a dropdown or ribbon bar also hides that container. After each
 * change the affected layout is recalculated. recalcVisibleTab calls recalcPanel on each visible
 * panel before laying out the ribbon control itself.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;


namespace IGSS {
    public static class RibbonUtils {
        #region Public methods
        /// <summary>
        /// Does nothing when the tab already has the requested visibility. The owner is used as a
        /// RibbonStrip both to find neighbouring tabs and for the final RecalcLayout.
        /// </summary>
        public static void makeTabVisible(this RibbonTabItem theTab, bool makeVisible) {
            if (theTab.Visible != makeVisible) {
                RibbonStrip theStrip = theTab.GetOwner() as RibbonStrip;

                // if it is on top and it gets invisible, move to another tab first
                if (!makeVisible && theTab.Checked) {
                    // Searches forward from the tab first, then backward. Only RibbonTabItem
                    // entries that are visible qualify. If none is found, the tab is hidden and no
                    // other tab gets checked.
                    RibbonTabItem tabToMove = null;

                    // move forward to next tab
                    for (int i = theStrip.Items.IndexOf(theTab) + 1; i < theStrip.Items.Count; i++) {
                        tabToMove = theStrip.Items[i] as RibbonTabItem;
                        if (tabToMove != null && tabToMove.Visible) {
                            // move to teh tab
                            tabToMove.Checked = true;
                            break;
                        } else {
                            // Resets the candidate so that a non-matching last item does not count
                            // as found when the loop ends. The null test below relies on this.
                            tabToMove = null;
                        }
                    }

                    if (tabToMove == null) {
                        // could not find by movign forward, the move backward
                        for (int i = theStrip.Items.IndexOf(theTab) - 1; i >= 0; i--) {
                            tabToMove = theStrip.Items[i] as RibbonTabItem;
                            if (tabToMove != null && tabToMove.Visible) {
                                tabToMove.Checked = true;
                                break;
                            } else {
                                tabToMove = null;
                            }
                        }
                    }
                }

                // Visibility changes only after another tab has been checked.
                theTab.Visible = makeVisible;
                theStrip.RecalcLayout();
            }
        }

        /// <summary>
        /// Handles three cases by where the button sits: as a sub-item of another ButtonItem, as an
        /// item of a RibbonBar, or anywhere else, where only its own Visible flag changes.
        /// </summary>
        public static void makeButtonVisible(this ButtonItem theButton, bool makeVisible) {
            if (theButton.Visible != makeVisible) {
                // hide teh btton
                // if no more visible buttons in thebar, hide that as well
                if (theButton.Parent is ButtonItem) {
                    theButton.Visible = makeVisible;
                    ButtonItem parent = theButton.Parent as ButtonItem;
                    // Showing any sub-item turns the parent's ShowSubItems back on. Hiding the
                    // last visible sub-item turns it off.
                    if (makeVisible) {
                        // ensure subitems are visible
                        parent.ShowSubItems = true;
                    } else {
                        bool hideParent = true;
                        foreach (BaseItem subitem in parent.SubItems) {
                            if (subitem.Visible) {
                                hideParent = false;
                                break;
                            }
                        }
                        if (hideParent)
                            parent.ShowSubItems = false;
                    }
                } else if (theButton.GetOwner() is RibbonBar) {
                    RibbonBar theBar = theButton.GetOwner() as RibbonBar;
                    // DevComponews adds the ribbon bar to teh layout only when at least 
                    // 1 item is visible
                    if (theBar.Parent != null) {
                        // When the bar has no Parent, nothing changes at all, including the
                        // button's own Visible flag.
                        theButton.Visible = makeVisible;
                        if (makeVisible) {
                            theBar.Visible = true;
                        } else {
                            bool hideParent = true;
                            foreach (BaseItem item in theBar.Items) {
                                if (item.Visible) {
                                    hideParent = false;
                                    break;
                                }
                            }

                            if (hideParent) {
                                theBar.Visible = false;
                            }
                        }
                        // The bar's layout is recalculated first, then its parent control's, so a
                        // change in the bar's size is reflected around it.
                        theBar.RecalcLayout();
                        theBar.Parent.PerformLayout();
                    }
                } else {
                    theButton.Visible = makeVisible;
                }
            }
        }

        public static void makeButtonEnabled(this ButtonItem theButton, bool makeEnabled) {
            // Enabled changes only for visible buttons. A hidden button keeps its old Enabled
            // value, so enabling it before showing it has no effect.
            if (theButton.Visible) {
                if (theButton.Enabled != makeEnabled) {
                    theButton.Enabled = makeEnabled;
                }
            }
        }

        /// <summary>
        /// Recalculates only RibbonBar controls that are direct children of the panel, then lays
        /// out the panel.
        /// </summary>
        public static void recalcPanel(this RibbonPanel ribbonPanel) {

            // ribbon panel is not automatically recalculated
            // so need to do it manually
            foreach (Control control in ribbonPanel.Controls) {
                if (control is RibbonBar) {
                    (control as RibbonBar).RecalcLayout();
                }
            }
            ribbonPanel.PerformLayout();
        }

        public static void recalcVisibleTab(this RibbonControl ribbonControl) {
            // recalc panels with visible tab
            foreach (Control control in ribbonControl.Controls) {
                // Only visible panels are recalculated. Hidden panels keep their stale layout
                // until this runs again while they are visible.
                if (control is RibbonPanel && control.Visible) {
                    (control as RibbonPanel).recalcPanel();
                }
            }

            ribbonControl.RecalcLayout();
            ribbonControl.PerformLayout();
        }
        #endregion
    }
}
