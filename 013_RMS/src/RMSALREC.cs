/*
 * Extends an alarm header record with a priority, a title and a printable name for the user who
 * acknowledged the alarm. The conversion constructor fills priority and title from the
 * configuration's alarm texts and maps the acknowledging user id to a fixed tag for built-in
 * system users, or to a name from the configuration's user table. The copy constructor copies the
 * base record and all three added fields.
 */
namespace RMS
{
  /// <summary>
  /// Holds alarm header record.
  /// </summary>
  public class RMSALREC : IGSS.ALREC
  {
    public int prio;
    public string title;
    public string ackUserName;

    public RMSALREC()
      : base()
    {
    }

    public RMSALREC(RMSALREC alrec)
      : base((IGSS.ALREC)alrec)
    {
      prio = alrec.prio;
      title = alrec.title;
      ackUserName = alrec.ackUserName;
    }

    public RMSALREC(IGSS.ALREC alrec,IGSS.Config conf)
      :base(alrec)
    {
      IGSS.ALTEXT alt;

      // An alarm number with no alarm text gets priority 0 and the title "???".
      if( conf.atexts.TryGetValue(alrec.alno,out alt) )
      {
        prio= conf.atexts[alrec.alno].prio;
        title = conf.atexts[alrec.alno].title;
      }
      else
      {
        prio=0;
        title="???";
      }

      switch(alrec.iuAckUser)
      {
        case IGSS.IGSSUSER.ILLEGAL_USER:
          ackUserName = "";
          break;
        case IGSS.IGSSUSER.PLC_USER:
          ackUserName = "_PLC_";
          break;
        case IGSS.IGSSUSER.DC_USER:
          ackUserName = "_DC_";
          break;
        case IGSS.IGSSUSER.DDE_USER:
          ackUserName = "_DDE_";
          break;
        case IGSS.IGSSUSER.OLEAUT_USER:
          ackUserName = "_OLEAUT_";
          break;
        case IGSS.IGSSUSER.SIMULATOR_USER:
          ackUserName = "_SIM_";
          break;
        case IGSS.IGSSUSER.MAINTANANCE_USER:
          ackUserName = "_MNT_";
          break;
        case IGSS.IGSSUSER.ODBC_USER:
          ackUserName = "_ODBC_";
          break;
        case IGSS.IGSSUSER.CALC_USER:
          ackUserName = "_CALC_";
          break;
        case IGSS.IGSSUSER.AMS_USER:
          ackUserName = "_AMS_";
          break;
        default:
          // An unlisted id below 1000 becomes "_???_", and ids from 1000 up are looked up as real
          // users. For example, 1005 found in conf.users gives its userName, 1005 not found gives
          // "???", and 500 gives "_???_".
          if ((int)alrec.iuAckUser < 1000)
            ackUserName = "_???_";
          else
          {
            IGSS.USERINFO ui;

            if (conf.users.TryGetValue(alrec.iuAckUser, out ui))
              ackUserName = ui.userName;
            else
              ackUserName = "???";
          }
          break;
      }
    }
  }
}
