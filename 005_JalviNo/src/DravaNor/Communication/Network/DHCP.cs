/*
 * Collects the fixed numbers of the DHCP/BOOTP protocol (server and client ports, option codes,
 * message types and field sizes) and two structs built on them. Bootp is the wire message:
 * DHCPServer marshals received bytes into it and marshals replies back out of it.
 */
using LorvoTia.Common;
using System.Runtime.InteropServices;
using System.Net.Sockets;

namespace DravaNor.Communication.Network
{
	public class DHCP
	{
		public const int DHCP_SERVERPORT = 67;
		public const int DHCP_CLIENTPORT = 68;

		public const int DHCPOPT_PAD = 0;
		public const int DHCPOPT_NETMASK = 1;
		public const int DHCPOPT_GATEWAY = 3;
		public const int DHCPOPT_DNS = 6;
		public const int DHCPOPT_HOSTNAME = 12;
		public const int DHCPOPT_DOMAIN = 15;
		public const int DHCPOPT_BROADCAST = 28;
		public const int DHCPOPT_REQESTIP = 50;
		public const int DHCPOPT_LEASETIME = 51;
		public const int DHCPOPT_MSGTYPE = 53;
		public const int DHCPOPT_SID = 54;
		public const int DHCPOPT_PARAMREQUEST = 55;
		public const int DHCPOPT_MAXMSGSIZE = 57;
		public const int DHCPOPT_RENEWALTIME = 58;
		public const int DHCPOPT_REBINDTIME = 59;
		public const int DHCPOPT_END = 255;

		/// <summary>
		/// These are the values carried in the one-byte body of option 53 (DHCPOPT_MSGTYPE), not
		/// option codes.
		/// </summary>
		public const int DHCP_DISCOVER = 1;
		public const int DHCP_OFFER = 2;
		public const int DHCP_REQUEST = 3;
		public const int DHCP_DECLINE = 4;
		public const int DHCP_ACK = 5;
		public const int DHCP_NAK = 6;
		public const int DHCP_RELEASE = 7;
		public const int DHCP_INFORM = 8;

		public const int BOOT_MAX_ADDR = 16;
		public const int BOOT_MAX_NAME = 64;
		public const int BOOT_MAX_FILE = 128;
		public const int BOOT_MAX_OPTION = 312;   /* RFC 1533 minimum maximum! */	

		/// <summary>
		/// With default sequential layout and 4-byte alignment, the fixed fields take 236 bytes
		/// before bp_options, giving 548 bytes in all; numeric fields are marshalled in machine
		/// byte order, not swapped.
		/// </summary>
		public struct Bootp
		{
			public byte bp_op;
			public byte bp_htype;
			public byte bp_hlen;
			public byte bp_hops;
			public uint bp_xid;
			public ushort bp_secs;
			public ushort bp_flags;
			public uint bp_ciaddr;
			public uint bp_yiaddr;
			public uint bp_siaddr;
			public uint bp_giaddr;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = BOOT_MAX_ADDR)]
			public byte[] bp_chaddr;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = BOOT_MAX_NAME)]
			public byte[] bp_sname;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = BOOT_MAX_FILE)]
			public byte[] bp_file;
			/// <summary>
			/// The first four bytes hold the magic cookie; DHCPServer reads and writes the option
			/// list starting at offset 4.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = BOOT_MAX_OPTION)]
			public byte[] bp_options;
		}

		public struct dyn_cfg
		{
			public byte dyn_msgtyp;
			public uint dyn_yiaddr;
			public uint dyn_netmask;
			public uint dyn_sid;
			public uint dyn_leaseTime;
		}
	}
}
