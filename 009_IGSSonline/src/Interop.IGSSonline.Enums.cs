/*
 * Integer enumerations for access rights, station kinds, object types, alarm states and I/O modes.
 * Three enums carry a GuidAttribute, and three others repeat their member names and values one for
 * one, so a cast between twins keeps the number unchanged.
 */
namespace IGSSonline {
    [System.Runtime.InteropServices.GuidAttribute("AC14DEC0-AF6D-11D1-8B36-00C04FDF0C95")]
    public enum OBJACCRIGHTS {
        
        OBJRIGHT_ACKALARM = 4,
        
        OBJRIGHT_UPDSETPOINT = 5,
        
        OBJRIGHT_UPDALMLIMIT = 6,
        
        OBJRIGHT_UPDSTR = 7,
        
        OBJRIGHT_UPDTAB = 8,
        
        OBJRIGHT_SENDCMD = 9,
        
        OBJRIGHT_ACCDIA = 10,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("1E387E61-8A04-11D4-9138-00105A48FF0C")]
    public enum STATIONTYPE {
        
        STATIONTYPE_SINGLE = 1,
        
        STATIONTYPE_OPERATOR = 2,
        
        STATIONTYPE_SERVER = 3,
    }
    
    [System.Runtime.InteropServices.GuidAttribute("846148F5-36EF-11D4-90F7-00105A48FF0C")]
    public enum SYSACCRIGHTS {
        
        SYSRIGHT_DEF = 1,
        
        SYSRIGHT_ADMIN = 2,
        
        SYSRIGHT_SYSTEM = 3,
        
        SYSRIGHT_PORTAL = 4,
        
        SYSRIGHT_WINPAGER = 5,
    }
    
    /// <summary>
    /// ANY, PIC and GPH are 0, 1 and 2, while ARA through STR are single bits from 64 to 4096.
    /// TDIG, TANA and TCNT each add 32768 to DIG, ANA or CNT; for example 32768 + 256 = 33024.
    /// </summary>
    public enum __MIDL___MIDL_itf_dc_0000_0000_0001 {
        
        OBJTYPE_ANY = 0,
        
        OBJTYPE_PIC = 1,
        
        OBJTYPE_GPH = 2,
        
        OBJTYPE_ARA = 64,
        
        OBJTYPE_SCL = 128,
        
        OBJTYPE_DIG = 256,
        
        OBJTYPE_ANA = 512,
        
        OBJTYPE_CNT = 1024,
        
        OBJTYPE_TAB = 2048,
        
        OBJTYPE_STR = 4096,
        
        OBJTYPE_TDIG = 33024,
        
        OBJTYPE_TANA = 33280,
        
        OBJTYPE_TCNT = 33792,
        
        OBJTYPE_TTAB = 33816,
    }
    
    /// <summary>
    /// No member is 0, so a default value matches no alarm state.
    /// </summary>
    public enum __MIDL___MIDL_itf_dc_0000_0000_0002 {
        
        ALMSTATE_SYSACK = 1,
        
        ALMSTATE_OPACK = 2,
        
        ALMSTATE_NOTACK = 3,
    }
    
    public enum __MIDL___MIDL_itf_dc_0000_0000_0003 {
        
        IOMODE_LOCAL = 0,
        
        IOMODE_IN = 1,
        
        IOMODE_OUT = 2,
        
        /// <summary>
        /// INOUT equals IN | OUT, since 1 | 2 = 3.
        /// </summary>
        IOMODE_INOUT = 3,
    }
    
    /// <summary>
    /// Same member names and values as SYSACCRIGHTS.
    /// </summary>
    public enum __MIDL___MIDL_itf_dc_0000_0000_0004 {
        
        SYSRIGHT_DEF = 1,

        SYSRIGHT_ADMIN = 2,

        SYSRIGHT_SYSTEM = 3,

        SYSRIGHT_PORTAL = 4,

        SYSRIGHT_WINPAGER = 5,
    }
    
    /// <summary>
    /// Same member names and values as OBJACCRIGHTS.
    /// </summary>
    public enum __MIDL___MIDL_itf_dc_0000_0000_0005 {
        
        OBJRIGHT_ACKALARM = 4,
        
        OBJRIGHT_UPDSETPOINT = 5,
        
        OBJRIGHT_UPDALMLIMIT = 6,
        
        OBJRIGHT_UPDSTR = 7,
        
        OBJRIGHT_UPDTAB = 8,
        
        OBJRIGHT_SENDCMD = 9,
        
        OBJRIGHT_ACCDIA = 10,
    }
    
    /// <summary>
    /// Same member names and values as STATIONTYPE.
    /// </summary>
    public enum __MIDL___MIDL_itf_dc_0000_0000_0006 {
        
        STATIONTYPE_SINGLE = 1,
        
        STATIONTYPE_OPERATOR = 2,
        
        STATIONTYPE_SERVER = 3,
    }
}
