/*
 * Drives the main window's duty calendar. A mouse press on the day view either loads the clicked
 * duty into the editing controls and builds its context menu, or, on empty space, builds the
 * calendar menu with an Insert list of existing duty titles. The other handlers edit the selected
 * duty in place (title, border colour, lock, operators, deletion) and repaint the view; some also
 * set Configuration.IsDirty. The Update...DropDowns methods rebuild the operator, filter and group
 * menus from AMSOperators, AMSFilters and AMSFilterGroups, so they must run again after those
 * lists change. The rest applies configuration to the theme and day view and checks write access
 * to the configuration folder.
 */
#region Using directives

using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Principal;

using Calendar;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

#endregion

namespace AlarmManagementSystem
{
	public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
	{
		#region "Events"

		/// <summary>
		/// Syncs the whole editor to the clicked point. With a duty under the cursor it fills the
		/// name, date pickers, hour boxes and toggle buttons. It then moves the selection to the
		/// duty's root appointment and sets which context-menu items show. On empty space it
		/// disables the duty buttons and attaches the calendar menu instead.
		/// </summary>
		private void dayView1_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ((this.dayView1.SelectedAppointment != null)) {
				this.textBoxPlanName.Text = this.dayView1.SelectedAppointment.Title;

				// A recurring duty shows its whole recurrence range and daily times rather than
				// the dates of the clicked occurrence.
				if (this.isSelectedDutyOverDays()) {
					this.dateTimePickerStart.Value = this.dayView1.SelectedAppointment.m_Recurrence.RangeStartDate;
					this.dateTimePickerEnd.Value = this.dayView1.SelectedAppointment.m_Recurrence.RangeEndDate;

					// Adding the TimeSpan to today and taking TimeOfDay turns it into a time
					// within one day. The first five characters are then "HH:mm". For example,
					// 08:30:00 gives "08:30", and a span of 26:00 wraps to "02:00".
					this.comboBoxStartHour.Text = DateTime.Today.Add(this.dayView1.SelectedAppointment.m_Recurrence.RangeStartTime).TimeOfDay.ToString().Substring(0, 5);
					this.comboBoxEndHour.Text = DateTime.Today.Add(this.dayView1.SelectedAppointment.m_Recurrence.RangeEndTime).TimeOfDay.ToString().Substring(0, 5);
				} else if (((this.dayView1.SelectedAppointment.AppointmentDaddy != null) && (this.dayView1.SelectedAppointment.AppointmentDaddy.StartDate.Date == this.dayView1.SelectedAppointment.AppointmentDaddy.EndDate.Date.AddDays(-1)))
				|| ((this.dayView1.SelectedAppointment.AppointmentDaddy != null) && (this.dayView1.SelectedAppointment.AppointmentDaddy.AppointmentDaddy != null))) {
					// This branch is reached when the piece's parent starts the day before it
					// ends, or when the piece has a grandparent. For a grandparent, the clicked
					// piece is the day-two part, so the two-day range is rebuilt backwards from
					// its EndDate. The start hour still comes from the parent.
					if ((this.dayView1.SelectedAppointment.AppointmentDaddy != null) && (this.dayView1.SelectedAppointment.AppointmentDaddy.AppointmentDaddy != null)) {
						this.dateTimePickerStart.Value = this.dayView1.SelectedAppointment.EndDate.AddDays(-1);
						this.dateTimePickerEnd.Value = this.dayView1.SelectedAppointment.EndDate;

						this.comboBoxStartHour.Text = this.dayView1.SelectedAppointment.AppointmentDaddy.StartDate.TimeOfDay.ToString().Substring(0, 5);
						this.comboBoxEndHour.Text = this.dayView1.SelectedAppointment.EndDate.TimeOfDay.ToString().Substring(0, 5);
					} else {
						// The parent spans midnight into the next day, and the clicked piece is
						// its first day. The range is therefore this piece's start plus one day,
						// and both hours are taken from the parent.
						this.dateTimePickerStart.Value = this.dayView1.SelectedAppointment.StartDate;
						this.dateTimePickerEnd.Value = this.dayView1.SelectedAppointment.StartDate.AddDays(1);

						this.comboBoxStartHour.Text = this.dayView1.SelectedAppointment.AppointmentDaddy.StartDate.TimeOfDay.ToString().Substring(0, 5);
						this.comboBoxEndHour.Text = this.dayView1.SelectedAppointment.AppointmentDaddy.EndDate.TimeOfDay.ToString().Substring(0, 5);
					}
				} else {
					// A single-piece duty: its own start and end are shown as they are.
					this.dateTimePickerStart.Value = this.dayView1.SelectedAppointment.StartDate;
					this.dateTimePickerEnd.Value = this.dayView1.SelectedAppointment.EndDate;
					this.comboBoxStartHour.Text = this.dayView1.SelectedAppointment.StartDate.TimeOfDay.ToString().Substring(0, 5);
					this.comboBoxEndHour.Text = this.dayView1.SelectedAppointment.EndDate.TimeOfDay.ToString().Substring(0, 5);
				}

				this.buttonLock.Checked = this.dayView1.SelectedAppointment.Locked;
				this.buttonPause.Checked = this.dayView1.SelectedAppointment.Paused;
				this.buttonCycleAlarms.Checked = this.dayView1.SelectedAppointment.CycleAlarms;
				// This records the date of the piece actually clicked. It must happen before the
				// selection is replaced by the root below, because later menu logic compares the
				// root's start date against it.
				this.dateSelected = this.dayView1.SelectedAppointment.StartDate.Date;
				// The selection is moved up to the top of the chain, which is at most two levels
				// here. That way every later edit acts on the owning duty. That duty is marked not
				// movable, so dragging a derived piece cannot shift it.
				if ((this.dayView1.SelectedAppointment.AppointmentDaddy != null)) {
					if (this.dayView1.SelectedAppointment.AppointmentDaddy.AppointmentDaddy != null) {
						this.dayView1.SelectedAppointment = this.dayView1.SelectedAppointment.AppointmentDaddy.AppointmentDaddy;
					} else {
						this.dayView1.SelectedAppointment = this.dayView1.SelectedAppointment.AppointmentDaddy;
					}
					// In Static mode a duty without a parent keeps whatever MoveAble value it
					// already had.
					this.dayView1.SelectedAppointment.MoveAble = false;
				} else if (this.CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
					this.dayView1.SelectedAppointment.MoveAble = true;
				}

				this.updateButtonItems();

				// && binds before ||, so this reads as (not Static and start and end fall on
				// consecutive dates) or isSelectedDutyOver2Days(). The second part shows the
				// arrow-key hint in every mode.
				if (this.CalendarMode != Calendar.Calendar.CalendarModeType.Static && (this.dayView1.SelectedAppointment.StartDate.Date.AddDays(1) == this.dayView1.SelectedAppointment.EndDate.Date) || this.isSelectedDutyOver2Days()) {
					this.labelStatusBar.Text = AlarmManagementSystem.Properties.Resources.UseArrowKeys;
				}

				// This now tests the root selected above. If the clicked date is the root's own
				// start date, it is the first occurrence: cut and delete are offered and
				// break/go-to-first are hidden. A later occurrence gets the opposite set.
				if ((this.dayView1.SelectedAppointment.AppointmentDaddy != null || this.dayView1.SelectedAppointment.m_Recurrence != null) && CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
					this.recurrenceToolStripMenuItem.Visible = true;
					if (this.dayView1.SelectedAppointment.StartDate.Date == this.dateSelected.Date) {
						this.breakToolStripMenuItem.Visible = false;
						this.goTofirstToolStripMenuItem.Visible = false;
						this.toolStripMenuItemCut.Visible = true;
						this.toolStripMenuItemDelete.Visible = true;
						exceptThisDayToolStripMenuItem.Visible = false;
					} else {
						this.breakToolStripMenuItem.Visible = true;
						this.goTofirstToolStripMenuItem.Visible = true;
						this.toolStripMenuItemCut.Visible = false;
						this.toolStripMenuItemDelete.Visible = false;
						exceptThisDayToolStripMenuItem.Visible = true;
					}
				} else {
					this.recurrenceToolStripMenuItem.Visible = false;
					// a duty without recurrence is cut or deleted as a whole (an earlier click on a
					// later occurrence hid these items)
					this.toolStripMenuItemCut.Visible = this.toolStripMenuItemDelete.Visible = CalendarMode != Calendar.Calendar.CalendarModeType.Static;
				}

				// A date marked special for this duty's calendar overrides the choices above. All
				// break, cut, delete and except-day items are hidden, and outside Static mode only
				// the recurrence and enable-recurrences items are offered.
				if (IsDateSpecialInCalendar(dateSelected, dayView1.SelectedAppointment.InCalendar)) {
					if (CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
						this.recurrenceToolStripMenuItem.Visible = true;
					}
					this.breakToolStripMenuItem.Visible = false;
					this.goTofirstToolStripMenuItem.Visible = false;
					this.toolStripMenuItemCut.Visible = false;
					this.toolStripMenuItemDelete.Visible = false;
					this.exceptThisDayToolStripMenuItem.Visible = false;
					if (CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
						this.enableRecurrencesThisDayToolStripMenuItem.Visible = true;
					}
				} else {
					this.enableRecurrencesThisDayToolStripMenuItem.Visible = false;
				}

				// Operators can be assigned only when some exist and the now-selected appointment
				// has no parent.
				if (AMSOperators.Count > 0 && this.dayView1.SelectedAppointment.AppointmentDaddy == null) {
					buttonAddOperator.Enabled = true;
					addOperatorToolStripMenuItem.Visible = true;
				} else {
					buttonAddOperator.Enabled = false;
					addOperatorToolStripMenuItem.Visible = false;
				}

				// The submenus are rebuilt on every press, so they are cleared first. Otherwise
				// operators would accumulate duplicates and deleted operators would stay listed.
				operatorToolStripMenuItem.DropDownItems.Clear();
				backupToolStripMenuItem.DropDownItems.Clear();
				referenceToolStripMenuItem.DropDownItems.Clear();

				// There are three parallel lists with one entry per operator. Each item's Tag
				// carries the role, and a single shared handler turns that Tag into an
				// OperatorType.
				ToolStripMenuItem[] operatorItem = new ToolStripMenuItem[AMSOperators.Count];
				ToolStripMenuItem[] backupItem = new ToolStripMenuItem[AMSOperators.Count];
				ToolStripMenuItem[] referenceItem = new ToolStripMenuItem[AMSOperators.Count];

				int i = 0;
				foreach (Operator op in AMSOperators) {
					operatorItem[i] = new ToolStripMenuItem(op.Name);
					operatorItem[i].Click += toolStripOperator_Click;
					operatorItem[i].Tag = "operator";
					backupItem[i] = new ToolStripMenuItem(op.Name);
					backupItem[i].Click += toolStripOperator_Click;
					backupItem[i].Tag = "backup";
					referenceItem[i] = new ToolStripMenuItem(op.Name);
					referenceItem[i].Click += toolStripOperator_Click;
					referenceItem[i].Tag = "reference";
					i++;
				}

				operatorToolStripMenuItem.DropDownItems.AddRange(operatorItem);
				backupToolStripMenuItem.DropDownItems.AddRange(backupItem);
				referenceToolStripMenuItem.DropDownItems.AddRange(referenceItem);

				// The duty menu replaces the calendar menu, so a right-click on a duty shows duty
				// actions.
				this.dayView1.ContextMenuStrip = this.contextMenuSeleted;
				buttonRecurrence.Enabled = true;
			} else {
				// No duty is under the cursor, so every button that needs a selection is disabled.
				// Paste is enabled only when something was cut or copied and the calendar is
				// editable. Paste is not disabled here if the clipboard is empty.
				buttonRecurrence.Enabled = false;
				buttonAddOperator.Enabled = false;
				buttonAddFilter.Enabled = false;
				buttonDeleteFilter.Enabled = false;
				buttonDeleteOperator.Enabled = false;
				buttonCut.Enabled = false;
				buttonCopy.Enabled = false;
				buttonAddGroup.Enabled = false;
				buttomRemoveGroup.Enabled = false;
				if ((this.ClipAppointment != null) && this.CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
					buttonPaste.Enabled = true;
				}

				{
                    // The Insert submenu lists each distinct duty title once. DropdownPosition is
                    // the index of the item just added, so its Click handler can be attached. For
                    // example, titles A, B, A produce items A and B with positions 0 and 1.
                    List<String> appointmentsUnicos = new List<string>(); 
                    ToolStripMenuItem itenInsert = new ToolStripMenuItem(AlarmManagementSystem.Properties.Resources.Insert);

                    int DropdownPosition = 0;
                    if (AMSAppointments.Count > 0 && CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
                        foreach (Appointment curAppoint in AMSAppointments) {
                            if (!appointmentsUnicos.Contains(curAppoint.Title)) {
                                appointmentsUnicos.Add(curAppoint.Title);
                                itenInsert.DropDown.Items.Add(curAppoint.Title);
                                itenInsert.DropDown.Items[DropdownPosition].Click += MenuInsertAppontment_Click;
                                DropdownPosition++;
                            }
                        }
                        // Position 3 of the calendar menu holds the Insert item. The old one is
                        // removed before a new one is inserted, so at most one exists. With no
                        // duties, or in Static mode, it is only removed. This requires at least
                        // three fixed items ahead of it.
                        if (contextMenuCalendar.Items.Count > 3) {
                            contextMenuCalendar.Items.RemoveAt(3);
                        }
                        contextMenuCalendar.Items.Insert(3, itenInsert);
                    } else {
                        if (contextMenuCalendar.Items.Count > 3) {
                            contextMenuCalendar.Items.RemoveAt(3);
                        }
                    }

					//Try to get the time, if time is in array of reccurences show the recurrence item
					DateTime time = this.dayView1.GetTimeAt(e.X, e.Y);
					// GetTimeAt maps the mouse coordinates to a calendar date-time. The recurrence
					// item shows only when that moment is a special date and the calendar is
					// editable.
					if (IsDateSpecial(time) && CalendarMode != Calendar.Calendar.CalendarModeType.Static) {
						recurrenceToolStripMenuItemCalendar.Visible = true;
					} else {
						recurrenceToolStripMenuItemCalendar.Visible = false;
					}
					this.dayView1.ContextMenuStrip = this.contextMenuCalendar;
				}
			}
		}

		//Operator dropdown item clicked in the Menustrip
		private void toolStripOperator_Click(System.Object sender, EventArgs e)
		{
			ToolStripMenuItem item = ((ToolStripMenuItem)sender);
			// The Tag set while building the menus picks the role. A Tag other than these three
			// values adds nothing.
			switch (item.Tag.ToString()) {
				case "operator":
					this.addOperator(item.Text, OperatorType.Primary);
					break;
				case "backup":
					this.addOperator(item.Text, OperatorType.Backup);
					break;
				case "reference":
					this.addOperator(item.Text, OperatorType.Reference);
					break;
			}
		}

		//Move calendar back
		private void buttonBack_Click(System.Object sender, System.EventArgs e)
		{
			// The 1-, 3- and 5-day views step by a single day. Any other view steps a whole week.
			if (this.button1Day.Checked || this.button3Days.Checked || this.button5Days.Checked) {
				this.dayView1.StartDate = this.dayView1.StartDate.AddDays(-1);
			} else {
				this.dayView1.StartDate = this.dayView1.StartDate.AddDays(-7);
			}
			this.updateDaterangeLabel();
		}

		//Move calendar forward
		private void buttonForward_Click(System.Object sender, System.EventArgs e)
		{
			if (this.button1Day.Checked || this.button3Days.Checked || this.button5Days.Checked) {
				this.dayView1.StartDate = this.dayView1.StartDate.AddDays(1);
			} else {
				this.dayView1.StartDate = this.dayView1.StartDate.AddDays(7);
			}
			this.updateDaterangeLabel();
		}

		//Delete acctive duty button
		private void deleteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if ((dayView1.SelectedAppointment != null)) {
				// A recurring duty asks first, because deleting it removes every occurrence. A
				// locked duty asks again. Both questions can appear, and answering No to either
				// aborts.
				if (dayView1.SelectedAppointment.m_Recurrence != null) {
					if (MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.Warning_ + AlarmManagementSystem.Properties.Resources.AboutToDeleteRecurrence + "\n\n" + AlarmManagementSystem.Properties.Resources.DeleteAllReccuringDuties, "Notifier", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
						return;
					}
				}
				if (dayView1.SelectedAppointment.Locked) {
					if (MessageBoxEx.Show(AlarmManagementSystem.Properties.Resources.AboutToDelete + "\n\n" + AlarmManagementSystem.Properties.Resources.DeleteDuty, "Notifier", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
						return;
					}
				}

				// The duty is removed from the master list, and the change is marked for saving.
				// The selection is then cleared so nothing refers to the deleted appointment.
				AMSAppointments.Remove(this.dayView1.SelectedAppointment);

				Configuration.IsDirty = true;

				this.dayView1.SelectedAppointment = null;
				this.dayView1.Invalidate();
			}
		}

		/// <summary>
		/// Fires when a colour is actually chosen. Setting the flag tells PopupFinalized not to
		/// restore the original colour. With no selection, the colour goes to LocalAppointment
		/// instead.
		/// </summary>
		private void colorPickerDropDown1_SelectedColorChanged(object sender, EventArgs e)
		{
			if ((this.dayView1.SelectedAppointment != null)) {
				this.appointmentBorderColorChanged = true;
				// FromArgb(ToArgb()) copies only the ARGB value, so the stored colour carries no
				// known-colour name.
				dayView1.SelectedAppointment.BorderColor = Color.FromArgb(colorPickerDropDown1.SelectedColor.ToArgb());
				this.dayView1.Invalidate();
			} else {
				this.LocalAppointment.BorderColor = Color.FromArgb(colorPickerDropDown1.SelectedColor.ToArgb());
			}
		}

		/// <summary>
		/// If the popup closes without a choice, SelectedColor still holds the colour loaded in
		/// PopupOpen. Writing it back undoes any preview colour left by ColorPreview.
		/// </summary>
		private void colorPickerDropDown1_PopupFinalized(object sender, EventArgs e)
		{
			if ((this.dayView1.SelectedAppointment != null)) {
				if (!(this.appointmentBorderColorChanged)) {
					this.dayView1.SelectedAppointment.BorderColor = colorPickerDropDown1.SelectedColor;
					this.dayView1.Invalidate();
				}
			}
		}

		/// <summary>
		/// Hovering applies the colour live as a preview. PopupFinalized undoes it if nothing is
		/// chosen.
		/// </summary>
		private void colorPickerDropDown1_ColorPreview(object sender, DevComponents.DotNetBar.ColorPreviewEventArgs e)
		{
			if ((this.dayView1.SelectedAppointment != null)) {
				this.dayView1.SelectedAppointment.BorderColor = e.Color;
				this.dayView1.Invalidate();
			}
		}

		/// <summary>
		/// Opening the popup resets the chosen flag and loads the duty's current colour, which
		/// becomes the value to restore.
		/// </summary>
		private void colorPickerDropDown1_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
		{
			if ((this.dayView1.SelectedAppointment != null)) {
				this.appointmentBorderColorChanged = false;
				colorPickerDropDown1.SelectedColor = dayView1.SelectedAppointment.BorderColor;
			}
		}

		private void buttonLock_Click(object sender, System.EventArgs e)
		{
			// The button and the duty's Locked flag are toggled separately. They stay in step only
			// because MouseDown set Checked from Locked when the duty was selected.
			this.buttonLock.Checked = !this.buttonLock.Checked;

			if ((this.dayView1.SelectedAppointment != null)) {
				this.dayView1.SelectedAppointment.Locked = !this.dayView1.SelectedAppointment.Locked;
				this.dayView1.Invalidate();
			}
		}

		/// <summary>
		/// Each text change renames the selected duty immediately. Without a selection it names
		/// LocalAppointment instead.
		/// </summary>
		private void textBoxPlanName_InputTextChanged(object sender)
		{
			if ((this.dayView1.SelectedAppointment != null)) {
				this.dayView1.SelectedAppointment.Title = this.textBoxPlanName.Text;
				this.dayView1.Invalidate();
			} else {
				this.LocalAppointment.Title = this.textBoxPlanName.Text;
			}
		}

		private void buttonEditOperator_Click(System.Object sender, System.EventArgs e)
		{
			// The dialog receives the operator, filter, server and group collections by reference,
			// so it may replace them. Everything built from them is refreshed after it closes.
			OperatorForm form = new OperatorForm(ref AMSOperators, ref AMSFilters, ref IGSS_Servers, ref AMSFilterGroups, null);
			form.Cfg = AMSConfig;
			form.ShowDialog();

			this.UpdateOperatorDropDowns();
			this.updateCalendarFilter();
			this.UpdateFilterDropDowns();

			Configuration.IsDirty = true;
			this.dayView1.Invalidate();
			updatePanelOverviewItems();
			this.panelOverview.Invalidate();
			// Called with null arguments purely to rerun the overview panel's click logic after
			// the edit.
			panelObjectAMS_Click(null, null);
		}

		/// <summary>
		/// Builds Primary, Backup and Reference sub-buttons, each listing every operator. Each
		/// item's name is the operator's IDe and its text is the name, using images 4, 5 and 6.
		/// With no operators the type buttons are not created, but the loop below does not run, so
		/// SubItems[0] is never read.
		/// </summary>
		private void UpdateOperatorDropDowns()
		{
			buttonAddOperator.SubItems.Clear();

			int i = 0;
			ButtonItem[] typeButtonItem = new ButtonItem[3];
			ButtonItem[] allpOperatorsButtonItem = new ButtonItem[AMSOperators.Count];
			ButtonItem[] allbOperatorsButtonItem = new ButtonItem[AMSOperators.Count];
			ButtonItem[] allrOperatorsButtonItem = new ButtonItem[AMSOperators.Count];

			if ((AMSOperators.Count > 0)) {
				typeButtonItem[0] = new ButtonItem(AlarmManagementSystem.Properties.Resources.Primary, AlarmManagementSystem.Properties.Resources.Primary);
				typeButtonItem[1] = new ButtonItem(AlarmManagementSystem.Properties.Resources.Backup, AlarmManagementSystem.Properties.Resources.Backup);
				typeButtonItem[2] = new ButtonItem(AlarmManagementSystem.Properties.Resources.Reference, AlarmManagementSystem.Properties.Resources.Reference);

				typeButtonItem[0].Image = this.imageList1.Images[4];
				typeButtonItem[1].Image = this.imageList1.Images[5];
				typeButtonItem[2].Image = this.imageList1.Images[6];

				this.buttonAddOperator.SubItems.Add(typeButtonItem[0]);
				this.buttonAddOperator.SubItems.Add(typeButtonItem[1]);
				this.buttonAddOperator.SubItems.Add(typeButtonItem[2]);
				if (this.dayView1.SelectedAppointment != null) {
					this.buttonAddOperator.Enabled = true;
				}
			} else {
				buttonAddOperator.Enabled = false;
			}

			// The index i keeps the three arrays in step with the same operator. Each role gets
			// its own handler, which passes the role to addOperator.
			foreach (Operator o in AMSOperators) {
				allpOperatorsButtonItem[i] = new ButtonItem(o.IDe.ToString(), o.Name);
				allpOperatorsButtonItem[i].Image = imageList1.Images[4];
				allpOperatorsButtonItem[i].Click += buttonItemOperator_Click;
				this.buttonAddOperator.SubItems[0].SubItems.Add(allpOperatorsButtonItem[i]);

				allbOperatorsButtonItem[i] = new ButtonItem(o.IDe.ToString(), o.Name);
				allbOperatorsButtonItem[i].Image = imageList1.Images[5];
				allbOperatorsButtonItem[i].Click += buttonItemBackup_Click;
				this.buttonAddOperator.SubItems[1].SubItems.Add(allbOperatorsButtonItem[i]);

				allrOperatorsButtonItem[i] = new ButtonItem(o.IDe.ToString(), o.Name);
				allrOperatorsButtonItem[i].Image = imageList1.Images[6];
				allrOperatorsButtonItem[i].Click += buttonItemReference_Click;
				this.buttonAddOperator.SubItems[2].SubItems.Add(allrOperatorsButtonItem[i]);
				i++;
			}

			this.buttonAddOperator.Refresh();
		}

		private void UpdateFilterDropDowns()
		{
			buttonAddFilter.SubItems.Clear();
			if ((AMSFilters.Count > 0)) {
				int i = 0;
				ButtonItem[] allFiltersButtonItem = new ButtonItem[AMSFilters.Count];
				List<string> filterNames = new List<string>();

				foreach (Filter f in AMSFilters) {
					filterNames.Add(f.Name);
				}

				// Filter names are sorted, so the menu is alphabetical. Duplicate names give
				// duplicate items, and each item's name and text are the filter name.
				filterNames.Sort();

				foreach (string fn in filterNames) {
					allFiltersButtonItem[i] = new ButtonItem(fn, fn);
					allFiltersButtonItem[i].ButtonStyle = eButtonStyle.ImageAndText;
					allFiltersButtonItem[i].Image = this.imageList1.Images[0];
					allFiltersButtonItem[i].Click += buttonItemFilter_Click;
					this.buttonAddFilter.SubItems.Add(allFiltersButtonItem[i]);
					i++;
				}
				if (this.dayView1.SelectedAppointment != null) {
					this.buttonAddFilter.Enabled = true;
				}
			} else {
				buttonAddFilter.Enabled = false;
			}
			this.buttonAddFilter.Refresh();
		}

		/// <summary>
		/// Rebuilds the group button with one item per filter group, all handled by
		/// buttonAddGroup_Click. It then refreshes the grid filter combo, which lists the groups
		/// too.
		/// </summary>
		private void UpdateGroupDropDowns()
		{
			buttonAddGroup.SubItems.Clear();

			if ((AMSFilterGroups.Count > 0)) {
				int i = 0;
				ButtonItem[] allFilterGroupsButtonItem = new ButtonItem[AMSFilterGroups.Count];

				foreach (FilterGroup fg in AMSFilterGroups) {
					allFilterGroupsButtonItem[i] = new ButtonItem(fg.ToString(), fg.Name);
					allFilterGroupsButtonItem[i].Image = this.imageList1.Images[13];
					allFilterGroupsButtonItem[i].Click += buttonAddGroup_Click;
					this.buttonAddGroup.SubItems.Add(allFilterGroupsButtonItem[i]);
					i++;
				}
				if (this.dayView1.SelectedAppointment != null) {
					this.buttonAddGroup.Enabled = true;
				}
			} else {
				buttonAddGroup.Enabled = false;
			}
			this.buttonAddGroup.Refresh();

			UpdateGridFilterDropDowns();
		}

		private void UpdateGridFilterDropDowns()
		{
			// The current choice is kept before the combo is cleared. It is restored after the
			// rebuild so a refresh does not reset the user's grid filter.
			Object cs = cBGridFilter.SelectedItem;
			cBGridFilter.Items.Clear();
			cBGridFilter.Items.Add(AlarmManagementSystem.Properties.Resources._none_);

			if (AMSFilterGroups.Count > 0) {
				// The header strings are plain entries placed between the sections. The list order
				// is none, groups, then filters.
				cBGridFilter.Items.Add(" ------ " + AlarmManagementSystem.Properties.Resources.Groups + " ------ ");
				foreach (FilterGroup fg in AMSFilterGroups) {
					cBGridFilter.Items.Add(fg);
				}
			}

			if (AMSFilters.Count > 0) {
				cBGridFilter.Items.Add(" ------ " + AlarmManagementSystem.Properties.Resources.Filters + " ------ ");
				foreach (Filter f in AMSFilters) {
					cBGridFilter.Items.Add(f);
				}
			}

			// If the saved entry is no longer listed, for example a deleted filter, or nothing was
			// selected, the combo falls back to index 0, the none entry.
			cBGridFilter.SelectedItem = cs;

			if (cBGridFilter.SelectedItem == null) {
				cBGridFilter.SelectedIndex = 0;
			}
		}

		private void buttonItemOperator_Click(object sender, EventArgs e)
		{
			// addOperator matches this string against operator names, so it relies on the item's
			// ToString giving its display text.
			this.addOperator(sender.ToString(), OperatorType.Primary);
		}

		private void buttonItemBackup_Click(object sender, EventArgs e)
		{
			this.addOperator(sender.ToString(), OperatorType.Backup);
		}

		private void buttonItemReference_Click(object sender, EventArgs e)
		{
			this.addOperator(sender.ToString(), OperatorType.Reference);
		}

		//Add the operator with the given Name and Type to the active duty
		private void addOperator(string operatorName, OperatorType operatorType)
		{
			// The lookup uses the first operator whose Name matches exactly and is case-sensitive.
			// If no name matches, nothing is added, but the buttons are still refreshed and the
			// configuration is still marked dirty.
			if ((this.dayView1.SelectedAppointment != null)) {
				Operator addThisOperator = null;

				foreach (Operator o in AMSOperators) {
					if (o.Name.Equals(operatorName)) {
						addThisOperator = o;
						break;
					}
				}

				if (addThisOperator != null) {
					dayView1.SelectedAppointment.addOperator(addThisOperator, operatorType);
				}

				this.updateButtonItems();
				this.dayView1.Invalidate();

				Configuration.IsDirty = true;
			}
		}

		public string getOperatorName(long OperatorID)
		{
			// This is a linear search by IDe that returns the first match, or null when the ID is
			// unknown.
			foreach (Operator o in AMSOperators) {
				if (o.IDe.Equals(OperatorID)) {
					return o.Name;
				}
			}
			return null;
		}

		//Check which operators are active and their type and return list
		public List<OperatorAndType> getActiveOperators()
		{
			// The list has one entry per operator that theTypeIsOperatorOnDuty reports in a role
			// other than none, in AMSOperators order. An empty operator list gives an empty
			// result.
			List<OperatorAndType> addThisOperatorOnDuty = new List<OperatorAndType>();
			OperatorAndType operatorAndType = new OperatorAndType();
			OperatorType thisDutyType;

			foreach (Operator o in AMSOperators) {
				thisDutyType = theTypeIsOperatorOnDuty(o.Name);
				if (thisDutyType != OperatorType.none) {
					operatorAndType.op = o;
					operatorAndType.type = thisDutyType;
					addThisOperatorOnDuty.Add(operatorAndType);
				}
			}
			return addThisOperatorOnDuty;
		}

		//Check which operators were active and their type and return list
		public List<OperatorAndType> getPreviousActiveOperators()
		{
			List<OperatorAndType> addThisOperatorOnDuty = new List<OperatorAndType>();
			OperatorAndType operatorAndType = new OperatorAndType();
			OperatorType thisDutyType;

			// This is the same scan as getActiveOperators, but it asks theTypeWasOperatorOnDuty
			// with the Operator object instead of the name.
			foreach (Operator o in AMSOperators) {
				thisDutyType = theTypeWasOperatorOnDuty(o);
				if (thisDutyType != OperatorType.none) {
					operatorAndType.op = o;
					operatorAndType.type = thisDutyType;
					addThisOperatorOnDuty.Add(operatorAndType);
				}
			}

			return addThisOperatorOnDuty;
		}

		private void buttonOptions_Click(object sender, System.EventArgs e)
		{
			this.toolTip1.Active = false;
			// The dialog edits a copy of the configuration. Only OK swaps the copy in and
			// reapplies theme, layout and overview, so Cancel leaves AMSConfig untouched. The form
			// is disposed either way.
			Configuration tmpConfiguration = new Configuration(AMSConfig);
			OptionsForm form = new OptionsForm(ref tmpConfiguration, this.AMSFilters, this.AMSOperators, this.IGSS_Servers, this.AMSFilterGroups, this);

			if (form.ShowDialog() == DialogResult.OK) {
				AMSConfig = tmpConfiguration;
				updateOptionsFromConfig();
				Configuration.IsDirty = true;
				updatePanelOverviewItems();
				this.panelOverview.Invalidate();
				DualizedSetUp();
			}
			form.Dispose();
		}

		private void updateOptionsFromConfig()
		{
			SetThemeColor(AMSConfig.ColScheme);

			// The day view keeps hours and minutes separately, so each working-time DateTime is
			// split. For example, 07:45 gives hour 7 and minute 45.
			this.dayView1.HalfHourHeight = AMSConfig.HalfHourHeight;
			this.dayView1.WorkingHourStart = AMSConfig.WorkingHourStart.Hour;
			this.dayView1.WorkingMinuteStart = AMSConfig.WorkingHourStart.Minute;
			this.dayView1.WorkingHourEnd = AMSConfig.WorkingHourEnd.Hour;
			this.dayView1.WorkingMinuteEnd = AMSConfig.WorkingHourEnd.Minute;
		}
        #endregion

        #region "ThemeHandling"

        public void SetThemeColor(Scheme CT)
		{
			// The incoming scheme is replaced here. Whatever the configuration holds, the
			// Windows7Blue style is selected and the day view gets non-black colours.
			CT = Scheme.Windows7Blue; //Forced color scheme.
			switch (CT) {
				case Scheme.Office2007blue:
					styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Blue;
					break;
				case Scheme.Office2007gray:
					styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Black;
					break;
				case Scheme.Office2007silver:
					styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Silver;
					break;
				case Scheme.VistaGlass:
					styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007VistaGlass;
					break;
				case Scheme.White:
					styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Silver;
					break;
				case Scheme.Windows7Blue:
					styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Windows7Blue;
					break;
				case Scheme.WindowsBlack:
					break;
			}

			// The day-view colours, file-menu containers and button colour tables are set up only
			// while the global renderer is the Office 2007 renderer.
			if ((DevComponents.DotNetBar.Rendering.GlobalManager.Renderer is DevComponents.DotNetBar.Rendering.Office2007Renderer)) {
				if (CT == Scheme.Office2007gray || CT == Scheme.WindowsBlack) {
					this.dayView1.SetColorThemeBlack(true);
				} else if (CT == Scheme.Office2007blue || CT == Scheme.Windows7Blue) {
					this.dayView1.SetColorThemeBlack(false);
				} else if (CT == Scheme.Office2007silver) {
					this.dayView1.SetColorThemeBlack(true);
				}

				DevComponents.DotNetBar.RibbonPredefinedColorSchemes.SetupFileMenuContainer(itemContainerMenu);
				DevComponents.DotNetBar.RibbonPredefinedColorSchemes.SetupMenuBottomContainer(menuFileBottomContainer);
				DevComponents.DotNetBar.RibbonPredefinedColorSchemes.SetupTwoColumnMenuContainer(menuFileTwoColumnContainer);
				DevComponents.DotNetBar.RibbonPredefinedColorSchemes.SetupMenuColumnOneContainer(menuFileItems);
				DevComponents.DotNetBar.RibbonPredefinedColorSchemes.SetupMenuColumnTwoContainer(menuFileMRU);

				buttonOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
				buttonExit.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;

				this.Invalidate();
			}
		}
        #endregion

        private void checkConfWriteAccess()
		{
			try {
				// Writes a probe file whose name includes the user, domain and machine, so each
				// user and machine writes a different file. It is overwritten on every call, and
				// success is the test of write access.
				string oftestfile = AMSConfig.getCurrentFolder() + "\\NotifierAccess " + Environment.UserName + "@" + Environment.UserDomainName + "-" + Environment.MachineName + ".chk";

				File.WriteAllText(oftestfile, "access ok");

				//Only log this when access is back
				if (!hasAccessToFolder) {
					addLogEntry(AlarmManagementSystem.Properties.Resources.AccessBack, null);
					AMSLog.logEvent(IGSS.SEVERITY.INFO, 0, "Access to Save folder re-establised.");
				}

				// hasAccessToFolder stores the last result. Log entries are written only when
				// access changes, so repeated checks do not flood the log.
				hasAccessToFolder = true;
			} catch (Exception ex) {
				// Access was just lost. The reason and a warning are logged once, and the flag is
				// cleared.
				if (hasAccessToFolder) {
					addLogEntry(AlarmManagementSystem.Properties.Resources.FileLocationDenied + ". (" + ex.Message + ").", null);
					addLogEntry(AlarmManagementSystem.Properties.Resources.AccessLost, null);
					AMSLog.logEvent(IGSS.SEVERITY.WARNING, 0, "Warning no access to configuration folder - Subscription not possible.");
				}

				hasAccessToFolder = false;
			}
		}
	}
}
