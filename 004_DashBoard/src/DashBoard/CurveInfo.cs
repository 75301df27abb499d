/*
 * Keeps one curve's settings, Y-axis limits and two record lists as public fields, with no logic
 * beyond ToString.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Iocomp;
using DevComponents.DotNetBar;
using IGSS;


namespace DashBoard {
    [Serializable]
    public class CurveInfo {
        public int id;
        public Color color;
        public TimeSpan offset;
        public double valueOffset;
        public string title;
        public bool isDigital;
        public int width;
        public Iocomp.Types.PlotPenStyle lineStyle;

        public ELMSELITEM elm;

        /// <summary>
        /// The list is created with the object, so a new instance starts with an empty list rather
        /// than null.
        /// </summary>
        public List<IGSS.LOGVAL_VALS> logrecs = new List<IGSS.LOGVAL_VALS>();

        public List<IGSS.REDVAL> recs = new List<IGSS.REDVAL>();

        public bool onOwnAxis;

        public double yMinimum;
        /// <summary>
        /// With yMinimum left at 0, the default Y range is 0 to 100.
        /// </summary>
        public double yMaximum = 100;
        public bool yAutoAxis = true;

        public override string ToString(){
            return elm.e.name;
        }
    }
}
