namespace IGSS { public class AutoSwitchCulture : System.IDisposable { public void Initialize(){} public void Dispose(){} } }
