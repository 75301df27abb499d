namespace AlarmManagementSystem
{
    partial class MainForm
    {
    }
}
