/*
 * Wraps native sx32w.dll calls that read a two-word user ID from an attached hardware unit.
 * GetUserID drives the sequence: it formats and initializes the shared packet, sets the contact
 * server, finds the first unit matching a hex developer ID, and then reads two memory words. Every
 * native call works on the single static packet buffer, so formatting must happen before the find
 * and read calls. Any failure along the way makes GetUserID return 0. Release and Cleanup later
 * pass the same buffer back to the library.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace BeaverDll.Sounds
{
	internal class EnsureRibbon
	{
		[DllImport("sx32w.dll", EntryPoint = "RNBOsproFormatPacket", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproFormatPacket(byte[] packet, uint packetSize);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproInitialize", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproInitialize(byte[] packet);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproFindFirstUnit", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproFindFirstUnit(byte[] packet, ushort developerID);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproFindNextUnit", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproFindNextUnit(byte[] packet);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproRead", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproRead(byte[] packet, ushort address, ref ushort data);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproReleaseLicense", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproReleaseLicense(byte[] packet, ushort address, ref ushort numSubLic);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproSetContactServer", CharSet = CharSet.Ansi)]
		internal static extern ushort RNBOsproSetContactServer(byte[] packet, [MarshalAs(UnmanagedType.LPStr)] string serverName);

		[DllImport("sx32w.dll", EntryPoint = "RNBOsproCleanup", CharSet = CharSet.Ansi)]
		internal static extern void RNBOsproCleanup();

		/// <summary>
		/// Frees library state on demand; the finalizer makes the same call again when the instance
		/// is collected.
		/// </summary>
		internal void Cleanup()
		{
			RNBOsproCleanup();
		}

		~EnsureRibbon()
		{
			RNBOsproCleanup();
		}

		/// <summary>
		/// Runs format, initialize and set-contact-server in that order. The &amp;&amp; chain stops
		/// at the first nonzero status and returns false. 4112 matches SPRO_APIPACKET_SIZE and the
		/// length of the packet array.
		/// </summary>
		private bool FormatPkt()
		{
			return RNBOsproFormatPacket(packet, 4112U) == 0 && init();
		}

		private bool init()
		{
			return RNBOsproInitialize(packet) == 0 && SetContactSrv();
		}

		/// <summary>
		/// Last step of the setup chain. The server name is passed as an ANSI string, as marshalled
		/// by the DllImport.
		/// </summary>
		private bool SetContactSrv()
		{
			return RNBOsproSetContactServer(packet, "no-net") == 0;
		}

		/// <summary>
		/// Returns 0 when the string parses as hex into OutData, 1 when it is empty, 2 when it is
		/// longer than length, and 3 when it is not hex. Callers only check for nonzero. For
		/// example, "2E" with length 2 gives 0 and OutData 46.
		/// </summary>
		private int isValidData(string thisString, ushort length, ref ushort OutData)
		{
			if (thisString.Length <= 0)
			{
				return 1;
			}
			if (thisString.Length > (int)length)
			{
				return 2;
			}
			if (readHexData(thisString, ref OutData) == -1)
			{
				return 3;
			}
			return 0;
		}

		private int readHexData(string thisString, ref ushort OutData)
		{
			for (int i = 0; i < thisString.Length; i++)
			{
				// Each character must be 0-9, A-F or a-f. A sign, space or "0x" prefix fails here
				// before Convert is reached.
				char[] array = thisString.ToCharArray(i, 1);
				if ((array[0] < '0' || array[0] > '9') && (array[0] < 'A' || array[0] > 'F') && (array[0] < 'a' || array[0] > 'f'))
				{
					return -1;
				}
			}
			// The catch turns any conversion exception, such as overflow on more than four digits,
			// into -1.
			try
			{
				OutData = Convert.ToUInt16(thisString, 16);
			}
			catch
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 on every failure path, so a failure looks the same as a stored ID whose words
		/// combine to 0.
		/// </summary>
		internal int GetUserID()
		{
			if (!FormatPkt())
			{
				return 0;
			}
			string developerID_string = "0a55";
			ushort num = 0;
			// The four-character hex string fits the length limit of 4, and its parsed value is
			// the ID passed to FindFirstUnit.
			if (isValidData(developerID_string.Trim(), 4, ref num) != 0)
			{
				return 0;
			}
			if (RNBOsproFindFirstUnit(packet, num) == 0)
			{
				return ReadUserId();
			}
			return 0;
		}

		/// <summary>
		/// Parses address "0" as hex and a count of "0" as decimal. It passes both to the release
		/// call and ignores the returned status and any value written back to num.
		/// </summary>
		internal void Release()
		{
			ushort val = 0;
			ushort num = 0;
			string address_string = "0";
			string numSub_string = "0";
			if (isValidData(address_string.Trim(), 1, ref val) != 0)
			{
				return;
			}
			num = Convert.ToUInt16(numSub_string, 10);
			RNBOsproReleaseLicense(packet, val, ref num);
		}

		/// <summary>
		/// Reads word 0x2E into num2 and word 0x2F into num3. num is reused for the second address,
		/// and the second read's status is not checked, so num3 stays 0 if that read fails.
		/// </summary>
		private int ReadUserId()
		{
			ushort num = 0;
			ushort num2 = 0;
			string address_string = "2E";
			if (isValidData(address_string.Trim(), 2, ref num) != 0)
			{
				return 0;
			}
			if (RNBOsproRead(packet, num, ref num2) != 0)
			{
				return 0;
			}
			string address_string2 = "2F";
			ushort num3 = 0;
			if (isValidData(address_string2.Trim(), 2, ref num) != 0)
			{
				return 0;
			}
			RNBOsproRead(packet, num, ref num3);
			// Ushort subtraction wraps. For example, num2=5 and num3=2 give lowPart 3, so the
			// result is 2<<16|3 = 131075. num2=1 and num3=2 give lowPart 65535.
			ushort lowPart = (ushort)((int)num2 - (int)num3);
			return MakeLong(lowPart, num3);
		}

		/// <summary>
		/// Puts highPart in the top 16 bits. A highPart of 0x8000 or more gives a negative int.
		/// </summary>
		private int MakeLong(ushort lowPart, ushort highPart)
		{
			return (int)(lowPart | highPart << 16);
		}

		/// <summary>
		/// Named status codes for the ushort results of the native calls. The methods here only
		/// compare those results with 0.
		/// </summary>
		internal const int SP_SUCCESS = 0;

		internal const int SP_INVALID_FUNCTION_CODE = 1;

		internal const int SP_INVALID_PACKET = 2;

		internal const int SP_UNIT_NOT_FOUND = 3;

		internal const int SP_ACCESS_DENIED = 4;

		internal const int SP_INVALID_MEMORY_ADDRESS = 5;

		internal const int SP_INVALID_ACCESS_CODE = 6;

		internal const int SP_PORT_IS_BUSY = 7;

		internal const int SP_WRITE_NOT_READY = 8;

		internal const int SP_NO_PORT_FOUND = 9;

		internal const int SP_ALREADY_ZERO = 10;

		internal const int SP_DRIVER_OPEN_ERROR = 11;

		internal const int SP_DRIVER_NOT_INSTALLED = 12;

		internal const int SP_IO_COMMUNICATIONS_ERROR = 13;

		internal const int SP_PACKET_TOO_SMALL = 15;

		internal const int SP_INVALID_PARAMETER = 16;

		internal const int SP_MEM_ACCESS_ERROR = 17;

		internal const int SP_VERSION_NOT_SUPPORTED = 18;

		internal const int SP_OS_NOT_SUPPORTED = 19;

		internal const int SP_QUERY_TOO_LONG = 20;

		internal const int SP_INVALID_COMMAND = 21;

		internal const int SP_MEM_ALIGNMENT_ERROR = 29;

		internal const int SP_DRIVER_IS_BUSY = 30;

		internal const int SP_PORT_ALLOCATION_FAILURE = 31;

		internal const int SP_PORT_RELEASE_FAILURE = 32;

		internal const int SP_ACQUIRE_PORT_TIMEOUT = 39;

		internal const int SP_SIGNAL_NOT_SUPPORTED = 42;

		internal const int SP_UNKNOWN_MACHINE = 44;

		internal const int SP_SYS_API_ERROR = 45;

		internal const int SP_UNIT_IS_BUSY = 46;

		internal const int SP_INVALID_PORT_TYPE = 47;

		internal const int SP_INVALID_MACH_TYPE = 48;

		internal const int SP_INVALID_IRQ_MASK = 49;

		internal const int SP_INVALID_CONT_METHOD = 50;

		internal const int SP_INVALID_PORT_FLAGS = 51;

		internal const int SP_INVALID_LOG_PORT_CFG = 52;

		internal const int SP_INVALID_OS_TYPE = 53;

		internal const int SP_INVALID_LOG_PORT_NUM = 54;

		internal const int SP_INVALID_ROUTER_FLGS = 56;

		internal const int SP_INIT_NOT_CALLED = 57;

		internal const int SP_DRVR_TYPE_NOT_SUPPORTED = 58;

		internal const int SP_FAIL_ON_DRIVER_COMM = 59;

		internal const int SP_SERVER_PROBABLY_NOT_UP = 60;

		internal const int SP_UNKNOWN_HOST = 61;

		internal const int SP_SENDTO_FAILED = 62;

		internal const int SP_SOCKET_CREATION_FAILED = 63;

		internal const int SP_NORESOURCES = 64;

		internal const int SP_BROADCAST_NOT_SUPPORTED = 65;

		internal const int SP_BAD_SERVER_MESSAGE = 66;

		internal const int SP_NO_SERVER_RUNNING = 67;

		internal const int SP_NO_NETWORK = 68;

		internal const int SP_NO_SERVER_RESPONSE = 69;

		internal const int SP_NO_LICENSE_AVAILABLE = 70;

		internal const int SP_INVALID_LICENSE = 71;

		internal const int SP_INVALID_OPERATION = 72;

		internal const int SP_BUFFER_TOO_SMALL = 73;

		internal const int SP_INTERNAL_ERROR = 74;

		internal const int SP_PACKET_ALREADY_INITIALIZED = 75;

		internal const int SP_PROTOCOL_NOT_INSTALLED = 76;

		/// <summary>
		/// Named driver, device, length and heartbeat values alongside the status codes. None of
		/// the methods shown read them.
		/// </summary>
		internal const int RB_WINNT_SYS_DRVR = 5;

		internal const int RB_WIN95_SYS_DRVR = 7;

		internal const int RB_NW_LOCAL_DRVR = 8;

		internal const int MAX_NUM_DEV = 10;

		internal const int MAX_NAME_LEN = 64;

		internal const int MAX_ADDR_LEN = 32;

		internal const int MAX_HEARTBEAT = 2592000;

		internal const int MIN_HEARTBEAT = 60;

		internal const int INFINITE_HEARTBEAT = -1;

		internal const int SPRO_MAX_QUERY_SIZE = 56;

		/// <summary>
		/// Named mode strings. SetContactSrv passes its own literal rather than one of these.
		/// </summary>
		internal const string RNBO_STANDALONE = "RNBO_STANDALONE";

		internal const string RNBO_SPN_LOCAL = "RNBO_SPN_LOCAL";

		internal const string RNBO_SPN_DRIVER = "RNBO_SPN_DRIVER";

		internal const string RNBO_SPN_BROADCAST = "RNBO_SPN_BROADCAST";

		internal const string RNBO_SPN_ALL_MODES = "RNBO_SPN_ALL_MODES";

		internal const string RNBO_SPN_SERVER_MODES = "RNBO_SPN_SERVER_MODES";

		internal const uint SPRO_APIPACKET_SIZE = 4112U;

		/// <summary>
		/// One static buffer shared by all instances. Formatting it in one instance resets it for
		/// every other instance.
		/// </summary>
		internal static byte[] packet = new byte[4112];
	}
}
