using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// Switches the user-interface language of the form or control it manages while it runs:
    /// when the application's UI culture changes, the managed control's resources are applied
    /// again in the new culture and UICultureChanged is raised.
    /// </summary>
    [ToolboxItem(true)]
    public class CultureManager : Component
    {
        public delegate void CultureChangedHandler(CultureInfo newCulture);

        /// <summary>Raised after the managed control has taken the resources of a new culture.</summary>
        public event CultureChangedHandler UICultureChanged;

        private static readonly List<CultureManager> managers = new List<CultureManager>();

        private Control managedControl;
        private CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

        public CultureManager(IContainer container)
        {
            container.Add(this);
            lock (managers)
                managers.Add(this);
        }

        /// <summary>
        /// The UI culture of the application. Setting it sets the thread's UI culture and switches
        /// every form and control that a CultureManager manages.
        /// </summary>
        public static CultureInfo ApplicationUICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                CultureManager[] current;
                lock (managers)
                    current = managers.ToArray();
                foreach (CultureManager manager in current)
                    manager.UICulture = value;
            }
        }

        /// <summary>The form or control whose resources are applied when the culture changes.</summary>
        public Control ManagedControl
        {
            get { return managedControl; }
            set { managedControl = value; }
        }

        /// <summary>The culture the managed control shows.</summary>
        public CultureInfo UICulture
        {
            get { return uiCulture; }
            set
            {
                if (value == null || value.Equals(uiCulture))
                    return;
                uiCulture = value;
                if (managedControl != null)
                    ApplyResources(managedControl.GetType(), managedControl, value);
                if (UICultureChanged != null)
                    UICultureChanged(value);
            }
        }

        /// <summary>
        /// Applies the resources of type (its .resx) in the given culture to control and to the
        /// components held in the fields of type (child controls, items, columns). The control
        /// keeps its current place and size: the resources are laid out at their designed size,
        /// then the control is put back, so anchored children follow.
        /// </summary>
        public void ApplyResources(Type type, Control control, CultureInfo culture)
        {
            ComponentResourceManager resources = new ComponentResourceManager(type);
            Point location = control.Location;
            Size size = control.Size;
            control.SuspendLayout();
            resources.ApplyResources(control, "$this", culture);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!typeof(IComponent).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(CultureManager))
                    continue;
                object component = field.GetValue(control);
                if (component != null)
                    resources.ApplyResources(component, field.Name, culture);
            }
            control.ResumeLayout(true);
            control.Location = location;
            control.Size = size;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (managers)
                    managers.Remove(this);
            }
            base.Dispose(disposing);
        }
    }
}
