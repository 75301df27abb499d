/*
 * Tracks a form's window state and normal-state bounds, and turns them into a five-field text
 * string and back, so a placement can be saved and later reapplied. After activateEvents hooks
 * LocationChanged and SizeChanged, each move or resize runs updatePlacement. That method refreshes
 * the cached state and raises PlacementChangedEvent only when the string actually changes.
 * setPlacementString applies a saved string while the noEvents counter is raised, which keeps the
 * form's own move and size events from re-entering and keeps the change from being reported.
 * DisposeNow unhooks the handlers and drops the form reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
    public class FormPlacementState : DisposableBase
    {
        // notify clients of form move and size changes
        public delegate void invokePlacementChanged(Object sender, EventArgs e);

        public event EventHandler<EventArgs> PlacementChangedEvent;

        /// <summary>
        /// filterMinimize true makes setPlacementString restore a saved Minimized state as Normal.
        /// </summary>
        public FormPlacementState(Form theForm, bool filterMinimize)
        {
            formRef      = theForm;
            neverMinimize = filterMinimize;
        }
        protected override void DisposeNow()
        {
            if (formRef != null)
            {
                deactivateEvents();
                formRef = null;
            }
        }

        /// <summary>
        /// Tracking starts only here; the cached state and bounds keep their default values until
        /// the first move or resize after this call.
        /// </summary>
        public void activateEvents()
        {
            formRef.LocationChanged += formRef_LocationChanged;
            formRef.SizeChanged     += formRef_SizeChanged;
        }
        /// <summary>
        /// Does nothing once DisposeNow has cleared formRef.
        /// </summary>
        public void deactivateEvents()
        {
            if (formRef != null)
            {
                formRef.LocationChanged -= formRef_LocationChanged;
                formRef.SizeChanged     -= formRef_SizeChanged;
            }
        }

        private void formRef_LocationChanged(object sender, EventArgs e)
        {
            if (noEvents == 0)
                updatePlacement();
        }
        private void formRef_SizeChanged(object sender, EventArgs e)
        {
            if (noEvents == 0)
                updatePlacement();
        }

        #region old-form to new-form support

        /// <summary>
        /// Fields are separated by single spaces, e.g. "Maximized 10 20 800 600", where the bounds
        /// are the last ones seen in the Normal state.
        /// </summary>
        public string getPlacementString()
        {
            string posText = string.Format("{0} {1} {2} {3} {4}",windowState,windowBounds.Left,windowBounds.Top,windowBounds.Width,windowBounds.Height);
            return posText;
        }
        public void setPlacementString(string newPlacement)
        {
            // Anything other than exactly five space-separated fields, or a field that fails to
            // convert, leaves the form unchanged.
            string[] splitNums = newPlacement.Split(' ');
            if (splitNums != null && splitNums.Length == 5)
            {
                FormWindowState newState;
                Rectangle       newBounds;

                newBounds = new Rectangle();
                try
                {
                    newState          = (FormWindowState)StringUtils.ToEnumeratedDef(splitNums[0], typeof(FormWindowState), FormWindowState.Normal);
                    newBounds.X       = Convert.ToInt32(splitNums[1]);
                    newBounds.Y       = Convert.ToInt32(splitNums[2]);
                    newBounds.Width   = Convert.ToInt32(splitNums[3]);
                    newBounds.Height  = Convert.ToInt32(splitNums[4]);
                }
                catch // if placement is cock-eyed, abort
                {
                    return;
                }

                noEvents++;

                Rectangle desktopRect = FormUtils.GetDesktopWorkingArea();
                // wrkBounds is the saved rectangle fitted against the desktop working area, and it
                // is this fitted rectangle that is compared and applied.
                Rectangle wrkBounds   = RectangleUtils.MoveToInsideOrClip(newBounds,desktopRect);

                if (neverMinimize && newState == FormWindowState.Minimized)
                    newState = FormWindowState.Normal;

                // The form is touched only when the state or the fitted bounds differ from the
                // cached ones.
                if (newState != windowState || wrkBounds != windowBounds)
                {
                    formRef.SetBounds(wrkBounds.X,wrkBounds.Y,wrkBounds.Width,wrkBounds.Height);
                    formRef.WindowState = newState; // setting the size will mess this up, so set it again

                    // noEvents is raised at this point, so this call refreshes the cache without
                    // raising PlacementChangedEvent.
                    updatePlacement();
                }

                noEvents--;
            }
        }
        private void updatePlacement()
        {
            string oldPostText = getPlacementString();

            windowState = formRef.WindowState;
            // Bounds are only taken in the Normal state, so minimizing or maximizing keeps the
            // last restore bounds in the string.
            if (windowState == FormWindowState.Normal)
                windowBounds = new Rectangle(formRef.Bounds.Location,formRef.Bounds.Size);

            string curPostText = getPlacementString();
            if (curPostText != oldPostText && noEvents == 0 && PlacementChangedEvent != null)
                PlacementChangedEvent(this,new EventArgs());
        }
        #endregion

        #region Private Attributes
        private Form            formRef;
        private FormWindowState windowState;
        private Rectangle       windowBounds;
        private bool            neverMinimize;
        private int             noEvents;
        #endregion
    };
}
