namespace IGSS
{
	/// <summary>
	/// Contains an alarm Serialnumber (ALARM.ALMNO)
	/// </summary>
	public struct IGSSALMNO
	{
		/// <summary>
		/// Alarm number not defined
		/// </summary>
		public static IGSSALMNO UNDEFINED = (IGSSALMNO)(0);
		public static IGSSALMNO IGS_NOALNO = UNDEFINED;	// no alarm number
		public static IGSSALMNO ALMNO_NON = UNDEFINED;

		/// <summary>
		/// Primary alarm number for diagram items
		/// </summary>
		public static IGSSALMNO DIAGRAMREF = (IGSSALMNO)(1);	// primary alarm number


		// DRIVER ALARMS	
		public static IGSSALMNO CONFIGERR = (IGSSALMNO)(10);	// Configuration Error
		public static IGSSALMNO DRVRESRC = (IGSSALMNO)(11);	// Resource error 
		public static IGSSALMNO DEFTIMEERROR = (IGSSALMNO)(12);	// Deftime invalid (IOInitCOmData)
		public static IGSSALMNO LOWLEVERRI = (IGSSALMNO)(20);	// Low level input error
		public static IGSSALMNO LOWLEVERRO = (IGSSALMNO)(21);	// Low level output error
		public static IGSSALMNO IOERRORI = (IGSSALMNO)(22);	// I/O error
		public static IGSSALMNO IOERRORO = (IGSSALMNO)(23);	// I/O error
		public static IGSSALMNO COMMERRORI = (IGSSALMNO)(24);	// Comm error
		public static IGSSALMNO COMMERRORO = (IGSSALMNO)(25);	// Comm error
		public static IGSSALMNO PLCSYSERR = (IGSSALMNO)(40);	// PLC self diagnostic
		public static IGSSALMNO PROTOCERRI = (IGSSALMNO)(41);	// Input protocol error
		public static IGSSALMNO PROTOCERRO = (IGSSALMNO)(42);	// Output protocol error
		public static IGSSALMNO PACKETERRI = (IGSSALMNO)(43);	// Input packet error
		public static IGSSALMNO PACKETERRO = (IGSSALMNO)(44);	// Output packet error
		public static IGSSALMNO BADPACKET = (IGSSALMNO)(45);	// Packet contents error
		public static IGSSALMNO KPALV_TO = (IGSSALMNO)(46);	// Keepalive TimeOut
		public static IGSSALMNO DIALUPERR = (IGSSALMNO)(47);	// Modem/Phone dialup error
		public static IGSSALMNO DCATCPERR = (IGSSALMNO)(48);	// TCP connection error with remote device
		public static IGSSALMNO ALARMNETERR = (IGSSALMNO)(49);	// IGSSUMSDS alarm net error
		public static IGSSALMNO DCPACKETI = (IGSSALMNO)(50);	// DCSTREAM packet input error
		public static IGSSALMNO DCPACKETO = (IGSSALMNO)(51);	// DCSTREAM packet output error

		// System alarms
		public static IGSSALMNO ABSWITCH = (IGSSALMNO)(80);	// AB-switch activation
		public static IGSSALMNO ABDEFTIMEERROR = (IGSSALMNO)(81);	// AB-switch time handling
		public static IGSSALMNO OPERONLANB = (IGSSALMNO)(82);	// Operator logon on server indicating A status
		public static IGSSALMNO SYSTEM_DBCON_LOST = (IGSSALMNO)(88);	// Database connection lost
		public static IGSSALMNO PRINTER = (IGSSALMNO)(89);	// Error occured in Printer
		public static IGSSALMNO EVENTALARM = (IGSSALMNO)(90);	// Signal configured with alarm type Event.
		public static IGSSALMNO INHIBIT_ALL = (IGSSALMNO)(91);	// All standard alarm recipients are inhibited ( All SMS, all email)
		public static IGSSALMNO INHIBIT_SPECIFIC = (IGSSALMNO)(92);	// Specific recipients are inhibited for signal.
		public static IGSSALMNO INHIBIT_WINPAGER = (IGSSALMNO)(93);	// Winpager PCs are inhibited for signal
		public static IGSSALMNO SYSTEM_DISKFULL_WARN = (IGSSALMNO)(94);	// Warning disk space almost full
		public static IGSSALMNO SYSTEM_DISKFULL_STOP = (IGSSALMNO)(95);	// Warning disk space full. No logging is performed
		public static IGSSALMNO OBJECTNOTE = (IGSSALMNO)(96);	// Alarmet er en note på et object
		public static IGSSALMNO WINPAGER_COMM_ERR = (IGSSALMNO)(97);	// Communication with winpager problems
		public static IGSSALMNO EVENT = (IGSSALMNO)(98);	// Eventalarm recieved from driver 
		public static IGSSALMNO UNKNOWN_RECEIVED = (IGSSALMNO)(99);
		/// <summary>
		/// Upper bound of the system alarm range; codes 80 to 100 are system alarms and 10 to 51
		/// are driver alarms.
		/// </summary>
		public static IGSSALMNO LAST_SYSTEM_ALARM = (IGSSALMNO)(100);


		/// <summary>
		/// Defined as the negation of == so the two operators can never disagree.
		/// </summary>
		public static bool operator != (IGSSALMNO x, IGSSALMNO y)
		{
			return ( !(x.alno == y.alno) );
		}

		public static bool operator == (IGSSALMNO x, IGSSALMNO y)
		{
			return (x.alno == y.alno);
		}

		public static bool operator > (IGSSALMNO x, IGSSALMNO y)
		{
			return (x.alno > y.alno);
		}

		public static bool operator >= (IGSSALMNO x, IGSSALMNO y)
		{
			return (x.alno >= y.alno);
		}

		public static bool operator <= (IGSSALMNO x, IGSSALMNO y)
		{
			return (x.alno <= y.alno);
		}

		public static bool operator < (IGSSALMNO x, IGSSALMNO y)
		{
			return (x.alno < y.alno);
		}


		/// <summary>
		/// Plain int addition with no range check. DIAGRAMREF + 9 gives 10, which equals CONFIGERR,
		/// and adding past int.MaxValue wraps to a negative number unless the build enables checked
		/// arithmetic.
		/// </summary>
		public static IGSSALMNO operator + (IGSSALMNO x, int y)
		{
			IGSSALMNO a = new IGSSALMNO();
			a.alno = x.alno + y;
			return(a);
		}

		/// <summary>
		/// This implicit conversion lets the predefined codes be written as casts from int
		/// literals, and lets any int be passed where an alarm number is expected.
		/// </summary>
		public static implicit operator IGSSALMNO (int g)
		{
			IGSSALMNO a = new IGSSALMNO();
			a.alno = g;
			return a;
		}

		/// <summary>
		/// Because conversions to both double and int are implicit, mixed arithmetic with an alarm
		/// number can pick either one.
		/// </summary>
		public static implicit operator double (IGSSALMNO g)
		{
			return g.alno;
		}

		public static implicit operator int (IGSSALMNO g)
		{
			return g.alno;
		}

		/// <summary>
		/// The exact type check means a boxed int with the same value is not equal, even though ==
		/// against an int compiles through the implicit conversion.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o == null)	return false;
			if (typeof(IGSSALMNO) != o.GetType()) return false;

			return (this == (IGSSALMNO)o);
		}

		/// <summary>
		/// The hash uses only alno, matching ==, so equal alarm numbers land in the same hash
		/// bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return (alno.GetHashCode());
		}

		/// <summary>
		/// Returns 1, the same value as DIAGRAMREF.
		/// </summary>
		public static IGSSALMNO NewAlmno()
		{
			IGSSALMNO a = new IGSSALMNO();
			a.alno = 1;
			return a;
		}

		public override string ToString()
		{
			return alno.ToString();
		}


		/// <summary>
		/// A default or new IGSSALMNO has alno 0 and so equals UNDEFINED.
		/// </summary>
		private int alno;
	}
}
