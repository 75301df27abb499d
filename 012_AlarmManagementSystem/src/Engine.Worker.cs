using System.Threading;
using IGSS;

namespace AlarmManagementSystem
{
    // The engine's worker (alarm polling, SMS and mail dispatch, incoming SMS) is issue 18; until
    // it is written the thread only keeps the monitor running and tells the system it is active.
    partial class Engine
    {
        private void TheEngine()
        {
            SendNotifierActiveMessage(1);
            while (running)
                Thread.Sleep(500);
        }

        private void SendNotifierActiveMessage(int active)
        {
            comCB.SetAppStatusActive(IGSSAPPID.AMS, DRVID.__DI__, active != 0 ? APPSTATE.RUNNING : APPSTATE.STOPPED);
        }
    }
}
