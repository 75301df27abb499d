/*
 * Handles keyboard editing of the calendar day view and the saving, opening and resetting of the
 * alarm configuration file. When an unlocked top-level appointment is selected, arrow keys move or
 * resize it in 30-minute or one-day steps; for a duty spanning days, the edits go to its
 * recurrence's daily time range instead. With nothing selected, the same keys move or resize the
 * time selection, and Return starts plan creation. Saving serializes the configuration with
 * XmlSerializer into a side file while an exclusive lock file is held, then rotates the previous
 * file to a backup. New, Open and the four recent-file items first ask before discarding changes
 * when Configuration.IsDirty is set.
 */
using System;
using System.Windows.Forms;

using Calendar;
using System.Net.Mail;
using DevComponents.DotNetBar;
using System.IO;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace AlarmManagementSystem
{
    public partial class MainForm : Office2007RibbonForm
    {
        #region DayView Events
        /// <summary>
        /// Works in three stages: the selected appointment, then the empty time selection, then
        /// PageUp/PageDown and the date label. The first block restores the selection it started
        /// with, so the second block only runs when nothing was selected on entry.
        /// </summary>
        private void dayView1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
			// A locked appointment, or one whose AppointmentDaddy is set, matches neither block,
			// so for it only PageUp and PageDown have any effect.
			if (dayView1.SelectedAppointment != null && dayView1.SelectedAppointment.AppointmentDaddy == null && dayView1.SelectedAppointment.Locked == false)
			{
				Calendar.Recurrence R;

				switch (e.KeyCode)
				{
					#region UP
					case Keys.Up:
						if (e.Shift)
						{ //Shortens the appointment

							// When this is true, the edit goes to the recurrence's daily
							// RangeStartTime/RangeEndTime rather than to the appointment's
							// StartDate/EndDate.
							if (isSelectedDutyOverDays())
							{
								R = dayView1.SelectedAppointment.m_Recurrence;
								// The end shrinks only while it is above 0:30. An end of 23:59
								// steps back 29 minutes to land on the half-hour grid: 23:59
								// becomes 23:30, while 14:00 becomes 13:30.
								if (R.RangeEndTime > TimeSpan.FromMinutes(30))
								{
									if (R.RangeEndTime.Hours == 23 && R.RangeEndTime.Minutes == 59)
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(-29));
									}
									else
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(-30));
									}
									dayView1.Invalidate();
								}
							}
							else
							{
								// Keeps at least 30 minutes: 10:00–11:00 shrinks to 10:00–10:30,
								// but then 10:30 < 10:30 is false, so it stops there.
								if (dayView1.SelectedAppointment.StartDate.AddMinutes(30) < dayView1.SelectedAppointment.EndDate)
								{
									if (dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 59)
									{
										dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(-29);
									}
									else
									{
										dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(-30);
									}
									dayView1.Invalidate();
								}
							}
						}
						else
						{ //Move up
							// Each bound of the daily range moves back 30 minutes only while it is
							// above 0:30. The end again uses the 29-minute step from 23:59.
							if (isSelectedDutyOverDays())
							{
								R = dayView1.SelectedAppointment.m_Recurrence;
								if (R.RangeEndTime > TimeSpan.FromMinutes(30))
								{
									if (R.RangeEndTime.Hours == 23 && R.RangeEndTime.Minutes == 59)
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(-29));
									}
									else
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(-30));
									}
								}

								if (R.RangeStartTime > TimeSpan.FromMinutes(30))
								{
									R.RangeStartTime = R.RangeStartTime.Add(TimeSpan.FromMinutes(-30));
								}

								dayView1.Invalidate();
							}
							else
							{
								// Both dates move 30 minutes earlier, with the end stepping 29
								// minutes from 23:59. For example, 10:00–23:59 becomes 9:30–23:30.
								dayView1.SelectedAppointment.StartDate = dayView1.SelectedAppointment.StartDate.AddMinutes(-30);
								if (dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 59)
								{
									dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(-29);
								}
								else
								{
									dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(-30);
								}
								// GetTimeAt(0, 0) is the hour at the top edge of the view; when
								// the start reaches it, the view scrolls so the appointment stays
								// visible.
								if (dayView1.SelectedAppointment.StartDate.Hour <= dayView1.GetTimeAt(0, 0).Hour)
								{
									dayView1.SetScrollBarAtHour(dayView1.GetTimeAt(0, 0).Hour, false);
								}
								dayView1.Invalidate();
							}
						}
						break;
					#endregion

					#region DOWN
					case Keys.Down:
						if (e.Shift)
						{ //Lengthens the appointment

							if (isSelectedDutyOverDays())
							{
								R = dayView1.SelectedAppointment.m_Recurrence;
								// The end grows by 30 minutes while it is at or below 23:30, and
								// by 29 minutes from exactly 23:30, so it caps at 23:59. At 23:59
								// the test fails and nothing changes.
								if ((R.RangeEndTime) <= TimeSpan.FromMinutes(23 * 60 + 30))
								{
									if (R.RangeEndTime.Hours == 23 && R.RangeEndTime.Minutes == 30)
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(29));
									}
									else
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(30));
									}
								}
								dayView1.Invalidate();
							}
							else
							{
								// Lengthening stops once the span reaches 23:59 or the end already
								// sits at 23:59. From 23:30 the end steps to 23:59, so this key
								// never pushes the end past midnight.
								if ((dayView1.SelectedAppointment.EndDate - dayView1.SelectedAppointment.StartDate) < TimeSpan.FromMinutes(23 * 60 + 59) && !(dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 59))
								{
									if (dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 30)
									{
										dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(29);
									}
									else
									{
										dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(30);
									}
									dayView1.Invalidate();
								}
							}
						}
						else
						{ //Move down

							// The end is capped at 23:59 as in the Shift case, and the start
							// advances only while it is below 23:30.
							if (isSelectedDutyOverDays())
							{
								R = dayView1.SelectedAppointment.m_Recurrence;
								if (R.RangeEndTime <= TimeSpan.FromMinutes(23 * 60 + 30))
								{
									if (R.RangeEndTime.Hours == 23 && R.RangeEndTime.Minutes == 30)
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(29));
									}
									else
									{
										R.RangeEndTime = R.RangeEndTime.Add(TimeSpan.FromMinutes(30));
									}
								}
								if (R.RangeStartTime < TimeSpan.FromMinutes(23 * 60 + 30))
								{
									R.RangeStartTime = R.RangeStartTime.Add(TimeSpan.FromMinutes(30));
								}
								dayView1.Invalidate();
							}
							else if (!(dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 59))
							{
								// Reached only when the end is not at 23:59; otherwise a
								// single-day appointment stays put. Both dates move 30 minutes
								// later, with the end stepping 29 minutes from 23:30.
								dayView1.SelectedAppointment.StartDate = dayView1.SelectedAppointment.StartDate.AddMinutes(30);
								if (dayView1.SelectedAppointment.EndDate.Hour == 23 && dayView1.SelectedAppointment.EndDate.Minute == 30)
								{
									dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(29);
								}
								else
								{
									dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddMinutes(30);
								}

								// GetTimeAt(0, Height) gives the hour at the bottom edge; reaching
								// it scrolls down so the end stays visible.
								if (dayView1.SelectedAppointment.EndDate.Hour >= dayView1.GetTimeAt(0, dayView1.Height).Hour)
								{
									dayView1.SetScrollBarAtHour(dayView1.GetTimeAt(0, dayView1.Height).Hour, true);
								}
								dayView1.Invalidate();
							}
						}
						break;
					#endregion

					#region LEFT
					case Keys.Left://Move left
						// The selected appointment is kept in oldApp and assigned back after the
						// move, so the selection stays on the moved appointment whether the view
						// scrolled or only repainted.
						Appointment oldApp = dayView1.SelectedAppointment;
						dayView1.SelectedAppointment.StartDate = dayView1.SelectedAppointment.StartDate.AddDays(-1);
						dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddDays(-1);
						// If the moved start falls before the first shown day, the view's
						// StartDate goes back one day; otherwise a repaint is enough.
						if (dayView1.StartDate > dayView1.SelectedAppointment.StartDate)
						{
							dayView1.StartDate = dayView1.StartDate.AddDays(-1);
						}
						else
						{
							dayView1.Invalidate();
						}
						dayView1.SelectedAppointment = oldApp;
						break;
					#endregion

					#region RIGHT
					case Keys.Right://Move right
						Appointment oldApp2 = dayView1.SelectedAppointment;
						dayView1.SelectedAppointment.StartDate = dayView1.SelectedAppointment.StartDate.AddDays(1);
						dayView1.SelectedAppointment.EndDate = dayView1.SelectedAppointment.EndDate.AddDays(1);

						// The view covers StartDate through StartDate plus DaysToShow. With a
						// Monday start and 7 days, an appointment ending after the following
						// Monday 00:00 pushes the view forward one day.
						if (dayView1.StartDate.AddDays(dayView1.DaysToShow) < dayView1.SelectedAppointment.EndDate)
						{
							dayView1.StartDate = dayView1.StartDate.AddDays(1);
						}
						else
						{
							dayView1.Invalidate();
						}
						dayView1.SelectedAppointment = oldApp2;
						break;
					#endregion

					default:
						break;
				}
				// Called with null arguments after every key in this block, including keys that
				// hit the default case, so the move follow-up also runs for mouse-free edits.
				dayView1_AppoinmentMove(null, null);
			}

			// Edits the empty time selection instead of an appointment.
			if (dayView1.SelectedAppointment == null)
			{
				switch (e.KeyCode)
				{
					case Keys.Up:
						if (e.Shift)
						{
							// Shift+Up shrinks the selection end by 30 minutes but keeps at least
							// 30 minutes. An end of 23:59 steps back 29 minutes to 23:30.
							if (dayView1.SelectionStart.AddMinutes(30) < dayView1.SelectionEnd)
							{
								if (dayView1.SelectionEnd.Hour == 23)
								{
									if (dayView1.SelectionEnd.Minute == 59)
									{
										dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(-29);
									}
									else
									{
										dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(-30);
									}
								}
								else
								{
									dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(-30);
								}
							}
						}
						else
						{
							// Hour > 0 or minute == 30 means the start is at 0:30 or later, so a
							// selection at 0:00 does not move. Moving resets the selection to a
							// single 30-minute slot: from 0:30 it becomes 0:00–0:30.
							if (dayView1.SelectionStart.Hour > 0 || dayView1.SelectionStart.Minute == 30)
							{
								dayView1.SelectionStart = dayView1.SelectionStart.AddMinutes(-30);
								dayView1.SelectionEnd = dayView1.SelectionStart.AddMinutes(30);

								if (dayView1.SelectionStart.Hour <= dayView1.GetTimeAt(0, 0).Hour)
								{
									dayView1.SetScrollBarAtHour(dayView1.GetTimeAt(0, 0).Hour, false);
								}
							}
						}
						dayView1.Invalidate();
						break;

					case Keys.Down:
						if (e.Shift)
						{
							// Shift+Down grows the end by 30 minutes; from 23:30 it grows by 29
							// minutes to 23:59, and at 23:59 the empty branch leaves it unchanged.
							if (dayView1.SelectionEnd.Hour >= 23)
							{
								if (dayView1.SelectionEnd.Hour == 23 && dayView1.SelectionEnd.Minute == 59)
								{
								}
								else
								{
									if (dayView1.SelectionEnd.Hour == 23 && dayView1.SelectionEnd.Minute == 30)
									{
										dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(29);
									}
									else
									{
										dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(30);
									}
								}
							}
							else
							{
								if (dayView1.SelectionEnd.Hour == 23 && dayView1.SelectionEnd.Minute == 30)
								{
									dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(29);
								}
								else
								{
									dayView1.SelectionEnd = dayView1.SelectionEnd.AddMinutes(30);
								}
							}
						}
						else
						{
							// Blocked for the last slot, 23:30–23:59. Otherwise the selection
							// moves one slot later; a start that reaches 23:30 gets a 29-minute
							// end at 23:59, so it stays within the day.
							if (!(dayView1.SelectionStart.Hour == 23 && dayView1.SelectionEnd.Minute == 59))
							{
								dayView1.SelectionStart = dayView1.SelectionStart.AddMinutes(30);
								if (dayView1.SelectionStart.Hour == 23 && dayView1.SelectionStart.Minute == 30)
								{
									dayView1.SelectionEnd = dayView1.SelectionStart.AddMinutes(29);
								}
								else
								{
									dayView1.SelectionEnd = dayView1.SelectionStart.AddMinutes(30);
								}

								if (dayView1.SelectionEnd.Hour >= dayView1.GetTimeAt(0, dayView1.Height).Hour)
								{
									dayView1.SetScrollBarAtHour(dayView1.GetTimeAt(0, dayView1.Height).Hour, true);
								}
							}
						}
						dayView1.Invalidate();
						break;

					case Keys.Left://Move left
						// Left and Right move the selection by a day and reset it to 30 minutes
						// from its start. The view's StartDate shifts one day when the selection
						// leaves the shown range.
						dayView1.SelectionStart = dayView1.SelectionStart.AddDays(-1);
						dayView1.SelectionEnd = dayView1.SelectionStart.AddMinutes(30);
						if (dayView1.StartDate > dayView1.SelectionStart)
						{
							dayView1.StartDate = dayView1.StartDate.AddDays(-1);
						}
						dayView1.Invalidate();
						break;

					case Keys.Right://Move right
						dayView1.SelectionStart = dayView1.SelectionStart.AddDays(1);
						dayView1.SelectionEnd = dayView1.SelectionStart.AddMinutes(30);
						if (dayView1.StartDate.AddDays(dayView1.DaysToShow) < dayView1.SelectionStart)
						{
							dayView1.StartDate = dayView1.StartDate.AddDays(1);
						}
						dayView1.Invalidate();
						break;

					case Keys.Return:
						// Return opens plan creation for the current selection through
						// buttonCreatePlan_Click when the selection start is not before the view's
						// StartDate.
						if (dayView1.SelectionStart >= dayView1.StartDate && dayView1.SelectionStart <= dayView1.SelectionStart.AddDays(dayView1.DaysToShow))
						{
							buttonCreatePlan_Click(null, null);
						}
						break;
					default:
						break;
				}
				// Called with null arguments after every key in this block, so the rest of the
				// form sees the keyboard-changed selection.
				dayView1_SelectionChanged(null, null);
			}

            // PageUp and PageDown apply whether or not anything is selected, scrolling to hour 0
            // or hour 23.
            switch (e.KeyCode)
            {
                case Keys.PageUp:
                    dayView1.SetScrollBarAtHour(0, false);
                    dayView1.Invalidate();
                    break;
                case Keys.PageDown:
                    dayView1.SetScrollBarAtHour(23, true);
                    dayView1.Invalidate();
                    break;
                default:
                    break;
            }
			// Refreshed after every key, because Left and Right may have shifted the view's
			// StartDate.
			updateDaterangeLabel();
        }
        
		private void dayView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the last pointer location; mouseMoved grows by one on each move event and is
            // not reset here.
            mousePoint = e.Location;
            mouseMoved++;
        }
        #endregion

        #region Control Click Events
        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            // Save As always shows the dialog and reports errors in a message box.
            saveFile(true, false);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Plain Save writes to the current folder and CurrentFile without showing the dialog.
            saveFile(false, false);
        }

        /// <summary>
        /// The dialog supplies defaults in both modes but is shown only when SaveAs is true. When
        /// silent is true, a failure is rethrown to the caller instead of being shown, and the
        /// dirty flag is not cleared.
        /// </summary>
        private void saveFile(bool SaveAs, bool silent)
        {
            SaveFileDialog com = new SaveFileDialog();
            com.Title = Properties.Resources.SaveAMSConfiguration;
            com.ValidateNames = true;
            // The trailing backslash is appended to the current folder before it is used as both
            // InitialDirectory and the base for a plain save.
            string s = AMSConfig.getCurrentFolder() + "\\";
            if (s == null)
                s = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
            com.InitialDirectory = s;
            com.FileName = AMSConfig.CurrentFile;
            com.AddExtension = true;
            com.DefaultExt = "ams";
            com.CheckFileExists = false;
            com.DereferenceLinks = true; // resolve Win7 lib shortcuts
            com.Filter = Properties.Resources.AMSFiles + " (*.ams)|*.ams";

            // Starts as OK so that a plain Save, which skips the dialog, still continues into the
            // write.
            DialogResult result = DialogResult.OK;
            if (SaveAs)
            {
                result = com.ShowDialog();
                // Forward slashes become backslashes so the later LastIndexOf('\\') splits the
                // folder from the file name correctly.
                com.FileName = com.FileName.Replace('/', '\\'); // as in OpenFile
            }

            if (result == DialogResult.OK)
            {
                XmlSerializer ser = new XmlSerializer(AMSConfig.GetType());

                string path = com.FileName;
                if (!SaveAs)
                {
                    // A plain save ignores the dialog's name and combines the folder with
                    // CurrentFile: "C:\Conf\" and "plant.ams" give "C:\Conf\plant.ams".
                    path = Path.Combine(s, AMSConfig.CurrentFile);
                }

                try
                {
                    // A lock file with the same base name and extension "lck" (plant.ams gives
                    // plant.lck) is held with FileShare.None for the whole save. A second save on
                    // the same path while it is open throws and lands in the catch.
                    using (System.IO.Stream lckStream = new System.IO.FileStream(Path.ChangeExtension(path, "lck"), FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // Serialization writes to a sibling file with extension "a$s" first, so
                        // the existing .ams file is untouched if serialization throws.
                        using (System.IO.Stream stream = new System.IO.FileStream(Path.ChangeExtension(path, "a$s"), FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            ser.Serialize(stream, AMSConfig);
                            stream.Close();
                        }
                        // File.Move fails when the destination exists, so the old .bak is deleted
                        // before the current file is renamed to .bak. The side file then takes the
                        // target name.
                        if (File.Exists(Path.ChangeExtension(path, "bak")))
                        {
                            File.Delete(Path.ChangeExtension(path, "bak"));
                        }
                        if (File.Exists(path))
                        {
                            File.Move(path, Path.ChangeExtension(path, "bak"));
                        }
                        File.Move(Path.ChangeExtension(path, "a$s"), path);

                        FileInfo fi = new FileInfo(path);
                        // The saved time is read back from the file's own timestamp rather than
                        // the clock.
                        Configuration.lastSaved = fi.LastWriteTime;
                        lckStream.Close();
                    }
                    // Only Save As adopts the new path. For example, "C:\Conf\plant.ams" becomes
                    // CurrentFile "plant.ams" and folder "C:\Conf", and the full path is stored
                    // through setRegistryFilePath.
                    if (SaveAs)
                    {
                        AMSConfig.CurrentFile = com.FileName.Substring(com.FileName.LastIndexOf('\\') + 1);

                        AMSConfig.setCurrentFolder(com.FileName.Substring(0, com.FileName.LastIndexOf('\\')));
                        AMSConfig.setRegistryFilePath(com.FileName);
                    }
                }
                catch (Exception e2)
                {
                    // In silent mode the exception goes to the caller. Otherwise the user sees the
                    // path and message, and the early return skips the dirty reset and title
                    // update.
                    if (silent)
                    {
                        throw e2;
                    }

                    MessageBox.Show(Properties.Resources.FileOpenError + ": " + path + "\n\n" + e2.Message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                   
                // Reached only after a successful write: clears the unsaved flag and refreshes the
                // recent-file menu and the window title.
                Configuration.IsDirty = false;
                updateRecentFileList();
                string widthStr = AMSConfig.CurrentFile;

                // The title drops everything from the first ".ams" onward, so "plant.ams" shows as
                // "plant - Notifier" followed by modeToTitle.
                if (widthStr.IndexOf(".ams") > -1)
                {
                    widthStr = widthStr.Substring(0, widthStr.IndexOf(".ams"));
                }
                Text = widthStr + " - Notifier" + modeToTitle;

                // Sets the saved time again from the file, falling back to the current clock if
                // the file is not found.
                if (File.Exists(path))
                {
                    FileInfo fi = new FileInfo(path);
                    Configuration.lastSaved = fi.LastWriteTime;
                }
                else
                {
                    Configuration.lastSaved = DateTime.Now;
                }
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // Opening is refused while the engine is active. With unsaved changes only Yes
            // continues; both No and Cancel return.
            if (AMSEngine.IsEngineActive())
            {
                MessageBoxEx.Show(Properties.Resources.ConfNotWhileActive, Properties.Resources.MonitorActive,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult result;

            if (Configuration.IsDirty == true)
            {
                result = MessageBoxEx.Show(Properties.Resources.TheChangesInConf + "\n" +
                            AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
                            Properties.Resources.HasNotSaved + "\n\n" + 
                            Properties.Resources.ContinueOpenConfig + "?", "Notifier - " + Properties.Resources.ContinueOpenConfig, 
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel || result == DialogResult.No)
                {
                    return;
                }
            }

            OpenFileDialog osd = new OpenFileDialog();
            osd.Filter = "Notifier " + Properties.Resources.Files + " (*.ams)|*.ams|" + 
                         Properties.Resources.All_ + Properties.Resources.Files + " (*.*)|*.*";
            osd.DefaultExt = "ams";
            // The dialog starts in the current folder, or in the path from
            // IGSS.sharedMem.getReportPath() when getCurrentFolder returns null.
            string path = AMSConfig.getCurrentFolder();
            if (path == null)
                path = IGSS.sharedMem.getReportPath();
            osd.InitialDirectory = path;
            osd.Multiselect = false;
            osd.Title = Properties.Resources.OpenAMSConf;
            osd.ValidateNames = true;

            if (osd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Loading the chosen file is left to OpenFile.
                OpenFile(osd.FileName);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Refused while the engine is active. With unsaved changes, only OK continues to
            // discard them.
            if (AMSEngine.IsEngineActive())
            {
                MessageBoxEx.Show(Properties.Resources.NewConfNotWhileActive, Properties.Resources.MonitorActive,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (Configuration.IsDirty == true)
            {
                if (DialogResult.Cancel == MessageBoxEx.Show(Properties.Resources.ChangesToConfig + "\n" +
                            AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
                            Properties.Resources.HasNotSaved + "\n\n" + 
                            Properties.Resources.ContinueNewConfig, "Notifier - " + Properties.Resources.ChangesNotSaved, 
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    return;
                }
            }

			// The form's collection fields are reassigned from the new Configuration; without this
			// they would still refer to the previous configuration's collections.
			AMSConfig = new Configuration();
			AMSAppointments = AMSConfig.AMSAppointments;
			AMSOperators = AMSConfig.AMSOperators;
			AMSFilters = AMSConfig.AMSFilters;
            IGSS_Servers = AMSConfig.IgssServers;
			AMSFilterGroups = AMSConfig.AMSFilterGroups;
			AMSCalendars = AMSConfig.AmsCalendars;
			AMSSpecialDates = AMSConfig.SpecialDates;

			// Runtime alarm lists, their grids, the grid filter drop-downs and the event log text
			// are cleared, since they describe the discarded configuration.
			DayAppointments.Clear();

            AMSAlarms.Clear();
            SmsAlarms.Clear();
			dataGridAlarms.Rows.Clear();
            dataGridViewSmsAlarms.Rows.Clear();
            dataGridViewOpcAlarms.Rows.Clear();
			UpdateGridFilterDropDowns();
            tBEventLog.Text = "";

			dayView1.Invalidate();

			// Ribbon buttons, calendar objects and the overview panel are rebuilt from the empty
			// configuration, and the overview slider returns to 50.
			updateButtonItems();

			updateCalendarObjects();
			updatePanelOverviewItems();

			sliderItem1.Value = 50;
			panelOverview.Invalidate();

			// The title is built from the new configuration's CurrentFile, trimmed at ".ams" in
			// the same way as after a save.
			string widthStr = AMSConfig.CurrentFile;
            if (widthStr.IndexOf(".ams") > -1)
            {
                widthStr = widthStr.Substring(0, widthStr.IndexOf(".ams"));
            }
            Text = widthStr + " - Notifier" + modeToTitle;
			
			// Both handlers are invoked with null arguments: one to reset the tab alarm counters,
			// one to reselect the AMS object panel.
			UpdateTabAlarmCounters(null, null);

			panelObjectAMS_Click(null, null);

            // Cleared last, so the fresh configuration starts with no unsaved changes.
            Configuration.IsDirty = false;
        }
        #endregion

        #region File-Handling
        /// <summary>
        /// Fills the four recent-file items from registry slots 1 to 4. Each tooltip shows the full
        /// path, and the text shows the part after the last backslash ("C:\Conf\plant.ams" gives
        /// "plant.ams"). A path of six characters or fewer, such as an empty one, leaves the item's
        /// previous text in place.
        /// </summary>
        private void updateRecentFileList()
        {
            string path = "";

            path = AMSConfig.getRegistryFilePath(1);

            buttonItemFile1.Tooltip = path;
            if (path.Length > 6)
                buttonItemFile1.Text = path.Substring(path.LastIndexOf('\\') + 1);

            path = AMSConfig.getRegistryFilePath(2);
            buttonItemFile2.Tooltip = path;
            if (path.Length > 6)
                buttonItemFile2.Text = path.Substring(path.LastIndexOf('\\') + 1);

            path = AMSConfig.getRegistryFilePath(3);
            buttonItemFile3.Tooltip = path;
            if (path.Length > 6)
                buttonItemFile3.Text = path.Substring(path.LastIndexOf('\\') + 1);

            path = AMSConfig.getRegistryFilePath(4);
            buttonItemFile4.Tooltip = path;
            if (path.Length > 6)
                buttonItemFile4.Text = path.Substring(path.LastIndexOf('\\') + 1);
        }

        /// <summary>
        /// Asks the same Yes/No/Cancel question as Open when there are unsaved changes, then opens
        /// the path stored in registry slot 1 through OpenFile.
        /// </summary>
        private void buttonItemFile1_Click(object sender, EventArgs e)
        {
			DialogResult result;

			if (Configuration.IsDirty == true)
			{
				result = MessageBoxEx.Show(Properties.Resources.TheChangesInConf + "\n" +
						    AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
						    Properties.Resources.HasNotSaved + "\n\n" +
						    Properties.Resources.ContinueOpenConfig + "?", "Notifier - " + Properties.Resources.ContinueOpenConfig,
						    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel || result == DialogResult.No)
				{
					return;
				}
			}

            string path = AMSConfig.getRegistryFilePath(1);
            OpenFile(path);
        }

        /// <summary>
        /// Same as buttonItemFile1_Click, using registry slot 2.
        /// </summary>
        private void buttonItemFile2_Click(object sender, EventArgs e)
        {
			DialogResult result;

			if (Configuration.IsDirty == true)
			{
				result = MessageBoxEx.Show(Properties.Resources.TheChangesInConf + "\n" +
							AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
							Properties.Resources.HasNotSaved + "\n\n" + 
							Properties.Resources.ContinueOpenConfig + "?", "Notifier - " + Properties.Resources.ContinueOpenConfig,
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel || result == DialogResult.No)
				{
					return;
				}
			}

            string path = AMSConfig.getRegistryFilePath(2);
            OpenFile(path);
        }

        /// <summary>
        /// Same as buttonItemFile1_Click, using registry slot 3.
        /// </summary>
        private void buttonItemFile3_Click(object sender, EventArgs e)
        {
			DialogResult result;

			if (Configuration.IsDirty == true)
			{
				result = MessageBoxEx.Show(Properties.Resources.TheChangesInConf + "\n" +
							AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
							Properties.Resources.HasNotSaved + "\n\n" + 
							Properties.Resources.ContinueOpenConfig + "?", "Notifier - " + Properties.Resources.ContinueOpenConfig,
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel || result == DialogResult.No)
				{
					return;
				}
			}

            string path = AMSConfig.getRegistryFilePath(3);
            OpenFile(path);
        }

        /// <summary>
        /// Same as buttonItemFile1_Click, using registry slot 4.
        /// </summary>
        private void buttonItemFile4_Click(object sender, EventArgs e)
        {
			DialogResult result;

			if (Configuration.IsDirty == true)
			{
				result = MessageBoxEx.Show(Properties.Resources.TheChangesInConf + "\n" +
							AMSConfig.getCurrentFolder() + "\\" + AMSConfig.CurrentFile + "\n" +
							Properties.Resources.HasNotSaved + "\n\n" + 
							Properties.Resources.ContinueOpenConfig + "?", "Notifier - " + Properties.Resources.ContinueOpenConfig,
							MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Cancel || result == DialogResult.No)
				{
					return;
				}
			}

            string path = AMSConfig.getRegistryFilePath(4);
            OpenFile(path);
        }
        #endregion
    }
}
