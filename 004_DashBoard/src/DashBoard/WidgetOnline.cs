/*
 * Shows one live value of a chosen object as a dashboard widget, with optional info lines around
 * it: name and area, description, attribute text, unit, quality and time. Settings are saved
 * through custom serialization with a revision number. While the widget is selected, ribbon
 * controls on MainForm.app are wired to handlers that write into the fields, call setDirty and
 * repaint. Values are fetched into m_val by startUpdate (at setup, object selection and drop) and
 * by refreshNow (on refresh calls). drawWidget lays out the content both for the screen panel and
 * for printing, with colours chosen by getPartColor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing.Printing;
using IGSS;
using DevComponents.DotNetBar;

namespace DashBoard
{
    /// <summary>
    /// Works together with the private serialization constructor and GetObjectData; the key strings
    /// used in both must stay identical or saved dashboards stop loading.
    /// </summary>
    [Serializable()]
    public class WidgetOnline : WidgetBase
    {
        #region Serializable properties
        //
        // serializable fields
        //
        private Font m_valFont              = new Font("Verdana", 15);
        private Font m_infoFont             = new Font("Verdana", 10);
        /// <summary>
        /// Colours used when an info line or the value is not shown in alarm colour, or when the
        /// value supplies a fully transparent colour.
        /// </summary>
        private Color m_valColor            = Color.Black;
        private Color m_infoColor           = Color.Black;

        /// <summary>
        /// Each flag turns one info line on or off in drawWidget; name and area share a single
        /// line.
        /// </summary>
        private bool m_showName             = true;
        private bool m_showArea             = true;
        private bool m_showDescr            = true;
        private bool m_showAtom             = true;
        private bool m_showUnit             = true;
        private bool m_showQual             = true;
        private bool m_showTime             = true;

        /// <summary>
        /// Each flag makes the matching info line take its colour from the current value (alarm
        /// colour with blink) instead of m_infoColor; the shared name and area line uses alarm
        /// colour if either of its two flags is set.
        /// </summary>
        private bool m_showNameAlarm        = true;
        private bool m_showAreaAlarm        = true;
        private bool m_showDescrAlarm       = true;
        private bool m_showAtomAlarm        = true;
        private bool m_showUnitAlarm        = true;
        private bool m_showQualAlarm        = true;
        private bool m_showTimeAlarm        = true;

        /// <summary>
        /// NIL means no object has been chosen yet; startUpdate and refreshNow fetch nothing in
        /// that state, and initControls leaves the object text and attribute combo empty.
        /// </summary>
        private IGSSOBJOAN m_oan            = IGSSOBJOAN.NIL;
        /// <summary>
        /// Attribute index of the chosen object; it is also the integer value carried by each item
        /// in the attribute combo.
        /// </summary>
        private IGSS.IGSS_ATOMIX m_atom     = 0;
        #endregion

        private IContainer components;
        private Panel clientPanel;
        private CultureManager cultureManager;
        /// <summary>
        /// Last fetched online value; it stays null until a fetch succeeds, and drawWidget draws
        /// nothing while it is null.
        /// </summary>
        private IGSS.CGetOnlData.ONLINEVAL m_val;

        /// <summary>
        /// Constructor for a newly created widget: takes the caption from the resources and shows
        /// it.
        /// </summary>
        public WidgetOnline()
        {
            InitializeComponent();
            m_caption = IGSS.Properties.Resources.IDS_CAP_ONLINE;
            m_showCaption = true;
        }

        /// <summary>
        /// Runs the designer setup before reading the stored values so the panel and culture
        /// manager exist even if reading fails part way.
        /// </summary>
        private WidgetOnline(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitializeComponent();

            try
            {
                // Field initializers have already run at this point, so anything not read below
                // keeps its default value.
                float f;
                // Revision 0 has no alarm flags, so they stay at their default of true; revision 1
                // adds them.
                int rev = info.GetInt32("Revision");
                if (rev == 0 || rev == 1)
                {
                    m_showName   = info.GetBoolean("showName");
                    m_showArea   = info.GetBoolean("showArea");
                    m_showDescr  = info.GetBoolean("showDescr");
                    m_showAtom   = info.GetBoolean("showAtom");
                    m_showUnit   = info.GetBoolean("showUnit");
                    m_showQual   = info.GetBoolean("showQual");
                    m_showTime   = info.GetBoolean("showTime");

                    // A font is rebuilt from the stored size alone; for example a stored 12 gives
                    // Verdana 12.
                    f  = info.GetSingle("ValueFontSize");
                    m_valFont= new Font("Verdana", f);
                    f  = info.GetSingle("InfoFontSize");
                    m_infoFont = new Font("Verdana", f);

                    m_valColor   = (Color)info.GetValue("ValueColor", typeof(System.Drawing.Color));
                    m_infoColor  = (Color)info.GetValue("ItemColor", typeof(System.Drawing.Color));

                    // The object and attribute are stored as plain integers and cast back to their
                    // enum types here.
                    m_oan          = (IGSS.IGSSOBJOAN)info.GetInt32("OAN");
                    m_atom         = (IGSS.IGSS_ATOMIX)info.GetInt32("Atom");

                    if (rev == 1)
                    {
                        m_showNameAlarm = info.GetBoolean("showNameAlarm");
                        m_showAreaAlarm = info.GetBoolean("showAreaAlarm");
                        m_showDescrAlarm = info.GetBoolean("showDescrAlarm");
                        m_showAtomAlarm = info.GetBoolean("showAtomAlarm");
                        m_showUnitAlarm = info.GetBoolean("showUnitAlarm");
                        m_showQualAlarm = info.GetBoolean("showQualAlarm");
                        m_showTimeAlarm = info.GetBoolean("showTimeAlarm");
                    }
                }
                else
                {
                    // An unknown revision is only logged, and the widget keeps all its default
                    // settings.
                    m_dbg.logEvent(SEVERITY.FATAL, 0, "WidgetOnline: Unexpected revision {0}", rev);
                }
            }
            catch (Exception e)
            {
                // Fields read before the failure keep their loaded values and the rest keep their
                // defaults, so a half-loaded widget is still created.
                m_dbg.logException(0, e, "Failed to deserialise WidgetOnline");
            }
        }

        /// <summary>
        /// Always writes revision 1, so anything saved here is read back through the revision 1
        /// branch, alarm flags included.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Revision", 1);
            
            info.AddValue("showName", m_showName);
            info.AddValue("showArea", m_showArea);
            info.AddValue("showDescr", m_showDescr);
            info.AddValue("showAtom", m_showAtom);
            info.AddValue("showUnit", m_showUnit);
            info.AddValue("showQual", m_showQual);
            info.AddValue("showTime", m_showTime);

            info.AddValue("showNameAlarm", m_showNameAlarm);
            info.AddValue("showAreaAlarm", m_showAreaAlarm);
            info.AddValue("showDescrAlarm", m_showDescrAlarm);
            info.AddValue("showAtomAlarm", m_showAtomAlarm);
            info.AddValue("showUnitAlarm", m_showUnitAlarm);
            info.AddValue("showQualAlarm", m_showQualAlarm);
            info.AddValue("showTimeAlarm", m_showTimeAlarm);

            // Only the sizes are written; the font family is not stored.
            info.AddValue("ValueFontSize", m_valFont.Size); 
            info.AddValue("InfoFontSize", m_infoFont.Size);

            info.AddValue("ValueColor", m_valColor, typeof(System.Drawing.Color)); 
            info.AddValue("ItemColor", m_infoColor, typeof(System.Drawing.Color));
            
            // Enums are written as int to match the GetInt32 reads in the constructor.
            info.AddValue("OAN", (int)m_oan);
            info.AddValue("Atom", (int)m_atom);
        }

        /// <summary>
        /// Once the base setup has run, an object that was loaded from storage is fetched straight
        /// away so the first paint can show a value.
        /// </summary>
        public override void setup(WidgetContainer container)
        {
            base.setup(container);
            // start polling the online value
            startUpdate();
        }

        /// <summary>
        /// When selected, this fills the ribbon controls and then attaches this widget's handlers;
        /// when not selected, it detaches them. Removing with a new delegate works because
        /// delegates compare equal when they share target and method.
        /// </summary>
        internal override void setupRibbon(bool selected)
        {
            base.setupRibbon(selected);

            if (selected)
            {
                // Filled before the handlers are attached, so setting the checkboxes and combo
                // here does not mark this widget dirty.
                initControls();

                // selected, setup event handlers
                MainForm.app.checkOnlEname.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlEname_CheckedChanged);
                MainForm.app.checkOnlArea.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlArea_CheckedChanged);
                MainForm.app.checkOnlDesc.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlDesc_CheckedChanged);
                MainForm.app.checkOnlAtom.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAtom_CheckedChanged);
                MainForm.app.checkOnlUnit.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlUnit_CheckedChanged);
                MainForm.app.checkOnlQual.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlQual_CheckedChanged);
                MainForm.app.checkOnlTime.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlTime_CheckedChanged);
                MainForm.app.butOnlSelObj.Click += new System.EventHandler(this.butOnlSelObj_Click);
                MainForm.app.comboOnlAtom_DontTranslate.SelectedIndexChanged += new System.EventHandler(this.comboOnlAtom_SelectedIndexChanged);
                MainForm.app.colorOnlInfo.SelectedColorChanged += new System.EventHandler(this.colorOnlInfo_SelectedColorChanged);
                MainForm.app.butOnlItemFontPlus.Click += new System.EventHandler(this.butOnlItemFontPlus_Click);
                MainForm.app.butOnlItemFontMinus.Click += new System.EventHandler(this.butOnlItemFontMinus_Click);
                MainForm.app.colorOnlFontValue.SelectedColorChanged += new System.EventHandler(this.colorOnlFontValue_SelectedColorChanged);
                MainForm.app.butOnlValueFontPlus.Click += new System.EventHandler(this.butOnlValueFontPlus_Click);
                MainForm.app.butOnlValueFontMinus.Click += new System.EventHandler(this.butOnlValueFontMinus_Click);

                // The alarm checkboxes go to a separate set of handlers that set the *Alarm flags,
                // not the visibility flags.
                MainForm.app.checkOnlAlarmEname.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmEname_CheckedChanged);
                MainForm.app.checkOnlAlarmArea.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmArea_CheckedChanged);
                MainForm.app.checkOnlAlarmDesc.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmDesc_CheckedChanged);
                MainForm.app.checkOnlAlarmAtom.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmAtom_CheckedChanged);
                MainForm.app.checkOnlAlarmUnit.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmUnit_CheckedChanged);
                MainForm.app.checkOnlAlarmQual.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmQual_CheckedChanged);
                MainForm.app.checkOnlAlarmTime.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmTime_CheckedChanged);
            }
            else
            {
                // not selected, remove event handlers
                MainForm.app.checkOnlEname.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlEname_CheckedChanged);
                MainForm.app.checkOnlArea.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlArea_CheckedChanged);
                MainForm.app.checkOnlDesc.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlDesc_CheckedChanged);
                MainForm.app.checkOnlAtom.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAtom_CheckedChanged);
                MainForm.app.checkOnlUnit.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlUnit_CheckedChanged);
                MainForm.app.checkOnlQual.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlQual_CheckedChanged);
                MainForm.app.checkOnlTime.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlTime_CheckedChanged);
                MainForm.app.butOnlSelObj.Click -= new System.EventHandler(this.butOnlSelObj_Click);
                MainForm.app.comboOnlAtom_DontTranslate.SelectedIndexChanged -= new System.EventHandler(this.comboOnlAtom_SelectedIndexChanged);
                MainForm.app.colorOnlInfo.SelectedColorChanged -= new System.EventHandler(this.colorOnlInfo_SelectedColorChanged);
                MainForm.app.butOnlItemFontPlus.Click -= new System.EventHandler(this.butOnlItemFontPlus_Click);
                MainForm.app.butOnlItemFontMinus.Click -= new System.EventHandler(this.butOnlItemFontMinus_Click);
                MainForm.app.colorOnlFontValue.SelectedColorChanged -= new System.EventHandler(this.colorOnlFontValue_SelectedColorChanged);
                MainForm.app.butOnlValueFontPlus.Click -= new System.EventHandler(this.butOnlValueFontPlus_Click);
                MainForm.app.butOnlValueFontMinus.Click -= new System.EventHandler(this.butOnlValueFontMinus_Click);

                MainForm.app.checkOnlAlarmEname.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmEname_CheckedChanged);
                MainForm.app.checkOnlAlarmArea.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmArea_CheckedChanged);
                MainForm.app.checkOnlAlarmDesc.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmDesc_CheckedChanged);
                MainForm.app.checkOnlAlarmAtom.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmAtom_CheckedChanged);
                MainForm.app.checkOnlAlarmUnit.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmUnit_CheckedChanged);
                MainForm.app.checkOnlAlarmQual.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmQual_CheckedChanged);
                MainForm.app.checkOnlAlarmTime.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkOnlAlarmTime_CheckedChanged);
            }
        }

        /// <summary>
        /// In edit mode the snapshot ribbon tab is shown only while this widget is selected; the
        /// null check covers a form without that tab.
        /// </summary>
        public override void select(bool sel)
        {
            base.select(sel);
            if (m_editMode && MainForm.app.ribbonTabSnapShot != null)
            {
                MainForm.app.ribbonTabSnapShot.Visible = sel;
            }
        }

        /// <summary>
        /// The time text is formatted on every paint, so a repaint is enough to pick up the new
        /// time zone setting.
        /// </summary>
        public override void setupTimeZone(bool utc)
        {
            clientPanel.Invalidate();
        }

        /// <summary>
        /// In edit mode the snapshot tab is put in the list ahead of the tabs added by the base
        /// class.
        /// </summary>
        internal override void getWidgetRibbons(List<RibbonTabItem> ribbonList)
        {
            if (m_editMode)
            {
                ribbonList.Add(MainForm.app.ribbonTabSnapShot);
            }
            base.getWidgetRibbons(ribbonList);
        }

        //
        // ribbon events
        //

        private void butOnlValueFontMinus_Click(object sender, EventArgs e)
        {
            // Shrinks the value font by one point but only while it is above 2, so the smallest
            // size reachable this way is above 1 and at most 2; for example 3 becomes 2, and 2
            // stays 2.
            float size = m_valFont.Size;
            if (size > 2)
            {
                m_valFont = new Font(m_valFont.Name, size - 1);
                setDirty();
                clientPanel.Invalidate();
            }
        }

        /// <summary>
        /// Grows the value font by one point with no upper limit; the font family is kept from the
        /// current font.
        /// </summary>
        private void butOnlValueFontPlus_Click(object sender, EventArgs e)
        {
            float size = m_valFont.Size;
            m_valFont = new Font(m_valFont.Name, size+1);
            setDirty();
            clientPanel.Invalidate();
        }

        /// <summary>
        /// Takes the colour straight from the ribbon picker; it is used for the value only when no
        /// alarm colour applies.
        /// </summary>
        private void colorOnlFontValue_SelectedColorChanged(object sender, EventArgs e)
        {
            m_valColor = MainForm.app.colorOnlFontValue.SelectedColor;
            setDirty();
            clientPanel.Invalidate();
        }

        /// <summary>
        /// Same lower bound as for the value font: the info font stops shrinking once it is 2 or
        /// less.
        /// </summary>
        private void butOnlItemFontMinus_Click(object sender, EventArgs e)
        {
            float size = m_infoFont.Size;
            if (size > 2)
            {
                m_infoFont = new Font(m_infoFont.Name, size - 1);
                setDirty();
                clientPanel.Invalidate();
            }
        }

        /// <summary>
        /// One-point increase with no upper limit, for example 10 becomes 11.
        /// </summary>
        private void butOnlItemFontPlus_Click(object sender, EventArgs e)
        {
            float size = m_infoFont.Size;
            m_infoFont = new Font(m_infoFont.Name, size + 1);
            setDirty();
            clientPanel.Invalidate();
        }

        /// <summary>
        /// Info colour used by every info line that does not show alarm colour.
        /// </summary>
        private void colorOnlInfo_SelectedColorChanged(object sender, EventArgs e)
        {
            m_infoColor = MainForm.app.colorOnlInfo.SelectedColor;
            setDirty();
            clientPanel.Invalidate();
        }

        /// <summary>
        /// Reads the attribute index from the selected combo item's Value. If nothing is selected,
        /// m_atom is left as it was, but the widget is still marked dirty and refreshed.
        /// </summary>
        private void comboOnlAtom_SelectedIndexChanged(object sender, EventArgs e)
        {
            IGSS.TextAndValueComboItem titem = MainForm.app.comboOnlAtom_DontTranslate.SelectedItem as IGSS.TextAndValueComboItem;
            if (titem != null)
            {
                m_atom = (IGSS.IGSS_ATOMIX)(int)titem.Value;
            }
            setDirty();
            // Fetches for the possibly new attribute and repaints.
            refreshNow();
        }

        /// <summary>
        /// Lets the user pick an object and attribute. On OK the new choice is fetched, the ribbon
        /// controls are rebuilt for the new object, and the widget is repainted and marked dirty.
        /// Cancel changes nothing.
        /// </summary>
        private void butOnlSelObj_Click(object sender, EventArgs e)
        {
            // show object browse dialog
            ObjBrowseDlg dlg = new ObjBrowseDlg((Config)m_conf, m_dbg, BROWSEPANE.SYSTEM, "Dashboard");
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                Element elm = m_conf.Felms[dlg.selection.oan];
                m_oan = dlg.selection.oan;
                m_atom = dlg.selection.atom;
                this.startUpdate();
                initControls();
                clientPanel.Invalidate();
                setDirty();
            }
        }

        /// <summary>
        /// Each checkbox handler copies the ribbon state into its flag, marks the widget dirty and
        /// repaints; none of them fetch new data.
        /// </summary>
        private void checkOnlEname_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showName = MainForm.app.checkOnlEname.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlArea_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showArea = MainForm.app.checkOnlArea.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlDesc_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showDescr = MainForm.app.checkOnlDesc.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAtom_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showAtom = MainForm.app.checkOnlAtom.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlUnit_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showUnit = MainForm.app.checkOnlUnit.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlQual_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showQual = MainForm.app.checkOnlQual.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlTime_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showTime = MainForm.app.checkOnlTime.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        /// <summary>
        /// Alarm colour flags follow the same pattern and only change which colour getPartColor
        /// returns for their line.
        /// </summary>
        private void checkOnlAlarmEname_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showNameAlarm = MainForm.app.checkOnlAlarmEname.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAlarmArea_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showAreaAlarm = MainForm.app.checkOnlAlarmArea.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAlarmDesc_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showDescrAlarm = MainForm.app.checkOnlAlarmDesc.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAlarmAtom_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showAtomAlarm = MainForm.app.checkOnlAlarmAtom.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAlarmUnit_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showUnitAlarm = MainForm.app.checkOnlAlarmUnit.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAlarmQual_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showQualAlarm = MainForm.app.checkOnlAlarmQual.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        private void checkOnlAlarmTime_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_showTimeAlarm = MainForm.app.checkOnlAlarmTime.Checked;
            setDirty();
            clientPanel.Invalidate();
        }

        /// <summary>
        /// Rebuilds the ribbon for the current object. The object text and attribute combo are
        /// cleared first so that nothing stale is left when no object is chosen. The combo is then
        /// filled with the object's attribute texts, the stored attribute is selected, and all
        /// checkboxes are set from the flags.
        /// </summary>
        private void initControls()
        {
            // Looked up before the NIL check, and the result is checked for null below.
            Element elm = m_conf.Felms[m_oan];

            MainForm.app.textOnlObj_DontTranslate.TextBox.Text = "";
            MainForm.app.comboOnlAtom_DontTranslate.Items.Clear();

            if (m_oan != IGSSOBJOAN.NIL && elm != null)
            {
                // display element name & area
                MainForm.app.textOnlObj_DontTranslate.TextBox.Text = String.Format("{0}@{1}", elm.name, m_conf.Felms[elm.aix].name);
                
                // build up available attributes in combo
                int count = 0;
                // Tables offer as many attributes as their len, other types up to 10. The list
                // also ends early at the first index whose text is "???". For example, three known
                // attributes give texts for indexes 0 to 2 and stop at 3.
                int max = (elm.type == ETYPE.TABLE)?((Table)elm).len:10;
                // The first entry takes its text from VALUE but is added with value 0, and later
                // entries use the loop counter as both index and value.
                String text = EnumTexts.atomText(elm.type, IGSS_ATOMIX.VALUE);
                TextAndValueComboItem titem = null;
                while (text != "???" && count < max)
                {
                    TextAndValueComboItem item = new TextAndValueComboItem(text, count);
                    MainForm.app.comboOnlAtom_DontTranslate.Items.Add(item);
                    if ((IGSS_ATOMIX)count == m_atom)
                    {
                        titem = item;
                    }
                    count ++;
                    text = EnumTexts.atomText(elm.type, (IGSS_ATOMIX)count);
                }
                
                // Falls back to the first entry when the stored attribute is not in the list.
                if (titem != null)
                {
                    MainForm.app.comboOnlAtom_DontTranslate.SelectedItem = titem;
                }
                else
                {
                    MainForm.app.comboOnlAtom_DontTranslate.SelectedIndex = 0;
                }
            }

            // The checkboxes are set whether or not an object is chosen.
            MainForm.app.checkOnlEname.Checked = m_showName;
            MainForm.app.checkOnlArea.Checked = m_showArea;
            MainForm.app.checkOnlDesc.Checked = m_showDescr;
            MainForm.app.checkOnlAtom.Checked = m_showAtom;
            MainForm.app.checkOnlUnit.Checked = m_showUnit;
            MainForm.app.checkOnlQual.Checked = m_showQual;
            MainForm.app.checkOnlTime.Checked = m_showTime;

            MainForm.app.checkOnlAlarmEname.Checked = m_showNameAlarm;
            MainForm.app.checkOnlAlarmArea.Checked = m_showAreaAlarm;
            MainForm.app.checkOnlAlarmDesc.Checked = m_showDescrAlarm;
            MainForm.app.checkOnlAlarmAtom.Checked = m_showAtomAlarm;
            MainForm.app.checkOnlAlarmUnit.Checked = m_showUnitAlarm;
            MainForm.app.checkOnlAlarmQual.Checked = m_showQualAlarm;
            MainForm.app.checkOnlAlarmTime.Checked = m_showTimeAlarm;
        }

        /// <summary>
        /// Replaces m_val with the result for the current object and attribute every time it runs,
        /// unlike refreshNow, which keeps the old value when the time is unchanged. The caption is
        /// passed along with the request.
        /// </summary>
        private void startUpdate()
        {
            if (m_oan != IGSSOBJOAN.NIL)
            {
                m_val = m_conf.getOnlineData(m_oan, m_atom, m_caption, false);
            }
        }


        /// <summary>
        /// Black when bw is set (printing). Otherwise, if a value exists and alarm colour is
        /// wanted, the value's display colour is used, picking index 0 on odd blink phases and 1 on
        /// even ones, so phase 3 gives 0 and phase 4 gives 1. Otherwise partColor is used.
        /// </summary>
        private Color getPartColor(bool bw, bool useAlarmColor, Color partColor)
        {
            Color col;
            if(bw)
            {
                // white & black media
                col = Color.Black;
            }
            else if(m_val != null && useAlarmColor != false)
            {
                // if we have value and require alarm color, then honour the blink state
                int colorIX = NumericUtils.isOdd(WidgetBase.m_blinkPhase)?0:1;
                col = m_val.getDisplayColor((Config)m_conf, useAlarmColor, colorIX);
                // if color has no alpha, use the local one
                if (col.A == 0)
                    col = partColor;
            }
            else
            {
                // alarm color not required or widget have no value, use configured color.
                col = partColor;
            }
            return col;
        }


        /// <summary>
        /// Lays out the content from top to bottom starting at ypos and returns the widest line's
        /// width and the total height used. Info lines are left-aligned at xpos and the value is
        /// right-aligned 2 units inside xpos + width. With measureOnly set nothing is drawn and
        /// only the size is worked out. A missing element or value returns a size of zero.
        /// </summary>
        private SizeF drawWidget(float xpos, float ypos, float width, Graphics g, bool bw, bool measureOnly)
        {
            String text="";
            float maxW = 0;
            float startY = ypos;
            Element elm = m_conf.Felms[m_oan];

            if(elm != null && m_val != null)
            {
                // name & area
                if (m_showName || m_showArea)
                {
                    // Name alone, area alone, or both joined as name@area.
                    if (m_showName && m_showArea)
                    {
                        text = String.Format("{0}@{1}", elm.name, m_conf.Felms[elm.aix].name);
                    }
                    else
                    {
                        text = m_showName?elm.name:m_conf.Felms[elm.aix].name;
                    }
                    Color col = getPartColor(bw, m_showNameAlarm || m_showAreaAlarm, m_infoColor);
                    outputInfoString(g, xpos, ref ypos, text, ref maxW, col, measureOnly);
                }

                // description
                if (m_showDescr)
                {
                    Color col = getPartColor(bw, m_showDescrAlarm, m_infoColor);
                    outputInfoString(g, xpos, ref ypos, elm.description, ref maxW, col, measureOnly);
                }

                // atom
                if (m_showAtom)
                {
                    Color col = getPartColor(bw, m_showAtomAlarm, m_infoColor);
                    outputInfoString(g, xpos, ref ypos, EnumTexts.atomText(elm.type, m_atom), ref maxW, col, measureOnly);
                }

                // Gap of 5 units above the value, and another gap below it.
                ypos += 5;

                // Decimal places come from the element, for example decimals 2 gives "f2", so
                // 3.14159 shows as "3.14".
                String ff = String.Format("f{0}", elm.decimals);

                // Numeric types show val formatted with ff; text types show sval unchanged.
                switch (elm.type)
                {
                    case ETYPE.ANALOG:
                    case ETYPE.COUNTER:
                    case ETYPE.TABLE:
                        text = ((double)m_val.val).ToString(ff);
                        break;
                    case ETYPE.MEMTEXT:
                    case ETYPE.SCANTEXT:
                        text = m_val.sval;
                        break;
                }

                // The unit is added after a space, for example "3.14 bar".
                if (m_showUnit)
                {
                    text = text + " " + elm.unit;
                }

                // Measured even when not drawing, because the value's width counts toward the
                // returned width.
                SizeF valSize = g.MeasureString(text, m_valFont);

                // The value is always asked for alarm colour, so it follows the value's state
                // unless printing in black and white.
                if (!measureOnly)
                {
                    // note: value is always aligned to right regardless of other fields
                    Color col = getPartColor(bw, true, m_valColor);
                    Brush valBrush = new SolidBrush(col);
                    g.DrawString(text, m_valFont, valBrush, new PointF(xpos + width - valSize.Width-2, ypos));
                }

                if (valSize.Width > maxW)
                {
                    maxW = valSize.Width;
                }

                // Value height plus 2, then 5 more, put space before quality and time.
                ypos += valSize.Height + 2;

                ypos += 5;

                // quality
                if (m_showQual)
                {
                    Color col = getPartColor(bw, m_showQualAlarm, m_infoColor);
                    // Quality is shown as the text form of its value.
                    outputInfoString(g, xpos, ref ypos, m_val.quality.ToString(), ref maxW, col, measureOnly);
                }

                // time
                if (m_showTime)
                {
                    Color col = getPartColor(bw, m_showTimeAlarm, m_infoColor);
                    // Date and time are formatted with IGSSTIME, which the time zone setting
                    // affects.
                    outputInfoString(g, xpos, ref ypos, String.Format("{0} {1}", IGSSTIME.vFormatDate(m_val.time), IGSSTIME.vFormatTime(m_val.time)), ref maxW, col, measureOnly);
                }
            }

            // Height is measured from the starting ypos, so this matches whatever offset was
            // passed in.
            return new SizeF(maxW, ypos - startY);
        }

        /// <summary>
        /// Measures one line with the info font, draws it at xpos unless measuring only, widens
        /// maxW if needed and moves ypos down by the line height plus 2; a 16-unit line at ypos 0
        /// leaves ypos at 18.
        /// </summary>
        private void outputInfoString(Graphics gr, float xpos, ref float ypos, String str, ref float maxW, Color color, bool measureOnly)
        {
            Brush brush = new SolidBrush(color);
            SizeF size = gr.MeasureString(str, m_infoFont);
            if (!measureOnly)
            {
                gr.DrawString(str, m_infoFont, brush, new PointF(xpos, ypos));
            }
            if (size.Width > maxW)
            {
                maxW = size.Width;
            }
            ypos += size.Height + 2;
        }

        /// <summary>
        /// Fetches again for the current object and keeps the new value only when there was no old
        /// one, when the fetch returns null (which blanks the widget), or when its time has
        /// changed. Exceptions are swallowed so that a failed fetch still leads to a repaint.
        /// </summary>
        private void refreshNow()
        {
            // refresh the view, and get new data if available
            try
            {
                if (m_oan != IGSSOBJOAN.NIL)
                {
                    IGSS.CGetOnlData.ONLINEVAL newVal = m_conf.getOnlineData(m_oan, m_atom, m_caption, false);
                    // only update if we get new data, the update time always change.
                    if (m_val == null || newVal == null || newVal.time != m_val.time)
                    {
                        m_val = newVal;
                    }
                }
            }
            catch { }
            clientPanel.Invalidate();
        }

        /// <summary>
        /// A change of time range fetches new data only when forceUpdate is set; otherwise the base
        /// handling is all that runs.
        /// </summary>
        public override void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            base.refreshTime(itStart, itEnd, forceUpdate);

            if (forceUpdate)
            {
                refreshNow();
            }
        }

        /// <summary>
        /// Called when the online time moves on; fetches after the base handling and repaints.
        /// </summary>
        public override void refreshOnline()
        {
            // refresh when online time changes
            base.refreshOnline();
            refreshNow();
        }

        /// <summary>
        /// The object text box only shows the chosen object; it is changed through the browse
        /// dialog or by drag and drop.
        /// </summary>
        private void WidgetOnline_Load(object sender, EventArgs e)
        {
            MainForm.app.textOnlObj_DontTranslate.Enabled = false;
        }

        /// <summary>
        /// Draws across the full panel width, so the value sits against the panel's right edge.
        /// </summary>
        private void clientPanel_Paint(object sender, PaintEventArgs e)
        {
            // draw the widget contents
            drawWidget(0, 0, clientPanel.Width, e.Graphics, false, false);
        }

        /// <summary>
        /// Drops are accepted only in edit mode and only for the object-browser clipboard format.
        /// </summary>
        private void WidgetOnline_DragOver(object sender, DragEventArgs e)
        {
            if (m_editMode && ClipFmt_ObjBrowse.isFmtSupported(e))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Takes only the first dragged object and resets the attribute to VALUE. It then runs the
        /// same steps as the browse dialog: fetch, rebuild the ribbon, repaint and mark dirty.
        /// </summary>
        private void WidgetOnline_DragDrop(object sender, DragEventArgs e)
        {
            if (m_editMode)
            {
                IGSS.OBJBROWSE_DRAGHEAD items = ClipFmt_ObjBrowse.getData(e);
                if (items != null)
                {
                    m_oan = items.items[0].oan;
                    m_atom = IGSS.IGSS_ATOMIX.VALUE;

                    startUpdate();
                    initControls();
                    clientPanel.Invalidate();
                    setDirty();
                }
            }
        }

        /// <summary>
        /// Printing is supported and always fits on one page.
        /// </summary>
        public override bool supportsPrint
        {
            get
            {
                return true;
            }
        }

        public override int pagesNeeded(PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            return 1;
        }

        /// <summary>
        /// Measures first with width 0, prints the header below the top margin, then draws in black
        /// and white using the measured width, capped at the margin width. This keeps the
        /// right-aligned value against the widest info line instead of the page edge.
        /// </summary>
        public override bool print(int page, PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            // find the start sizes.
            float startY = args.MarginBounds.Top + headerHeight;
            float startX = args.MarginBounds.Left;

            // measure the object
            SizeF size = drawWidget(0, 0, 0, args.Graphics, true, true);
            
            // draw the widget header.
            float printedHeight = printWidgetHeader(args.Graphics, startY, startX, args.MarginBounds.Width, false);
            startY += printedHeight;

            // A layout wider than the printable area is cut down to the margin width.
            if (size.Width > args.MarginBounds.Width)
            {
                size.Width = args.MarginBounds.Width;
            }

            // draw the object itself
            drawWidget(startX, startY, size.Width, args.Graphics, true, false);

            return false;
        }

        /// <summary>
        /// The value's position depends on the panel width, so a resize needs a repaint.
        /// </summary>
        private void clientPanel_Resize(object sender, EventArgs e)
        {
            clientPanel.Invalidate();
        }

        /// <summary>
        /// The ribbon texts are rebuilt only while this widget owns the ribbon; the view is always
        /// refreshed so culture-dependent text is redrawn.
        /// </summary>
        private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            if (isSelected)                 // re-create texts in ribbon
            {
                initControls();
            }

            refreshNow();                   // update view with new UI culture
        }

        /// <summary>
        /// Disposes the components container, which owns the culture manager created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the bordered client panel and the culture manager. It wires the paint, resize,
        /// load, drag and culture change handlers that the rest of the class relies on, and applies
        /// the localized layout resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetOnline));
            this.clientPanel = new System.Windows.Forms.Panel();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            this.clientPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.clientPanel_Paint);
            this.clientPanel.Resize += new System.EventHandler(this.clientPanel_Resize);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.clientPanel);
            this.Name = "WidgetOnline";
            this.Load += new System.EventHandler(this.WidgetOnline_Load);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.WidgetOnline_DragOver);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WidgetOnline_DragDrop);
            this.Controls.SetChildIndex(this.clientPanel, 0);
            this.ResumeLayout(false);
        }
    }
}
