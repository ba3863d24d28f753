/*
 * Polls a serial port and turns the incoming bytes into GPS events, either as NMEA text sentences
 * or as binary frames built from a two-byte marker, a length, a payload and a checksum. Start runs
 * Read on the caller's thread until Stop closes the port. Read appends each chunk to a buffer and
 * calls GetNmea or GetSirf repeatedly; each call cuts at most one message off the front and raises
 * the valid ones through FireEvent to the neueDaten handlers. A parsed message restarts the clock
 * in Spanne, and a longer silence raises one TimeOut event.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace IxviRio
{
	class ComPort : IDisposable
	{
		
		public delegate void neueGPSDatenHandler(object sender, GPSEreigniss e);
		/// <summary>
		/// Only one payload is set per event: Sirfdat for binary frames, NMEAstr for NMEA
		/// sentences, and neither for TimeOut.
		/// </summary>
		internal class GPSEreigniss : EventArgs
		{
			public MessageEnum Ereignisstyp;
			public List<byte> Sirfdat;
			public string NMEAstr;
		}
		/// <summary>
		/// Seconds without an accepted message before a TimeOut event is raised; Read multiplies it
		/// by 10,000,000 ticks per second.
		/// </summary>
		public int Timeout = 5;
		public bool NMEA = false;
    /// <summary>
    /// Tick count at open or at the last accepted message; Zeitabgelaufen limits the TimeOut event
    /// to one per silent stretch.
    /// </summary>
    private long Spanne;
    private bool Zeitabgelaufen;

		SerialPort com;
		private neueGPSDatenHandler c;
		private bool disposed = false;
		public ComPort()
		{
			com = new SerialPort();
			disposed = false;
		}
		public ComPort(string SerialPort, int BaudRate)
		{
			com = new SerialPort(SerialPort, BaudRate);
			disposed = false;
		}
		public void Dispose()
		{
			if(!disposed)
			{
				Stop();
				com = null;
			}
			disposed = true;
			GC.SuppressFinalize(this);
		}
		~ComPort()
		{
			this.Dispose();
		}
		internal string Port
		{
			get { return com.PortName; }
			set { com.PortName = value; }
		}
		internal int Baudrate
		{
			get { return com.BaudRate; }
			set { com.BaudRate = value; }
		}
		/// <summary>
		/// A failed open raises TimeOut at once, and Read's loop then never runs because the port
		/// stays closed.
		/// </summary>
		void Open()
		{
			Spanne = DateTime.Now.Ticks;
			Zeitabgelaufen = false;
			try
			{
				com.Open();
			}
			catch(Exception ex)
			{					
				MessageBox.Show("Fehler: " + ex.Message);
				this.Zeitabgelaufen = true;					
				GPSEreigniss t = new GPSEreigniss();
				t.Ereignisstyp = MessageEnum.TimeOut;
				this.c(this, t);
			}
		}
		internal bool istOffen
		{
			get { return com.IsOpen; }
		}
		internal void Start()
		{
			Read();
		}
		private void Read()
		{
			int sleep=10;
			List<byte> bytSirf = new List<byte>();			
      string strBuff = "";
			
			Open();			
			while (com.IsOpen)
			{
				int iCount = com.BytesToRead;
				byte[] byRead = new byte[iCount];
				// Mono's Read waits for data when asked for 0 bytes, which would hide a silent receiver.
				if (iCount > 0) com.Read(byRead, 0, iCount);
        if (NMEA)
        {
          strBuff += System.Text.Encoding.GetEncoding("ASCII").GetString(byRead, 0, iCount);
          string strBuff2 = "";
          while (strBuff != strBuff2)
          {
            strBuff2 = strBuff;
            strBuff = GetNmea(strBuff);
          }        
        }
        else
				{
					bytSirf.AddRange(byRead);
          List<byte> bytSirf2=new List<byte>(byRead.Length);
					// Reference comparison: GetSirf returns a new list only after cutting off a
					// frame, so the loop ends once it hands back the same list.
					while(bytSirf != bytSirf2)
          {
            bytSirf2 = bytSirf;
            bytSirf = GetSirf(bytSirf);
          }
				}
				System.Threading.Thread.Sleep(sleep);
				if (checked(DateTime.Now.Ticks - Spanne > 10000000 * Timeout) && Zeitabgelaufen == false)
				{
					Zeitabgelaufen = true;
					GPSEreigniss t = new GPSEreigniss();
					t.Ereignisstyp = MessageEnum.TimeOut;
					this.c(this, t);
				}
			}
		}
    private void FireEvent(MessageEnum type, List<byte> sirfdat)
    {
      GPSEreigniss t = new GPSEreigniss();
      t.Ereignisstyp = type;
      t.Sirfdat = sirfdat;
      this.c(this, t);
    }
    private void FireEvent(MessageEnum type, string NMEAstr)
    {
      GPSEreigniss t = new GPSEreigniss();
      t.Ereignisstyp = type;
      t.NMEAstr = NMEAstr;
      this.c(this, t);
    }
    
		internal event neueGPSDatenHandler neueDaten
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { c += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { c -= value; }
		}
		internal void Stop()
		{
			if (com != null && com.IsOpen == true)
			{
				com.Close();
			}
		}
		/// <summary>
		/// Example: [160,162,0,2,7,9,0,16,x] gives iStart 4 and length 2. The payload [7,9] sums to
		/// 16, which matches the checksum bytes 0,16, so an event of type 7 is raised and [x] is
		/// returned.
		/// </summary>
		private List<byte> GetSirf(List<byte> bytSirf)
		{
			int iStart = 0;
			int iLen = 0;
			for (int i = 0; i < bytSirf.Count - 1; i++)
			{
				if (bytSirf[i] == 160 && bytSirf[i + 1] == 162)
				{
					iStart = i + 4;
					break;
				}
			}
			if (iStart == 0 || iStart >= bytSirf.Count - 4)
			{
				return bytSirf;
			}
			byte b3 = bytSirf[iStart - 2];
			byte b4 = bytSirf[iStart - 1];
					
			iLen = (b3 << 8) + b4;
			// The frame is incomplete, so the buffer stays as it is until more bytes arrive.
			if (iStart + iLen + 2 >= bytSirf.Count) return bytSirf;
			if (iLen == 0)
			{
				bytSirf.RemoveRange(0, iStart-1);
				return bytSirf;
			}
			List<byte> Buffer = new List<byte>(iLen);
			Buffer.AddRange(bytSirf.GetRange(iStart, iLen));
			int iCreateCS = 0;
			foreach (byte t in Buffer)
			{
				iCreateCS += t;
			}
			int iCS;
			// The checksum is the sum of the payload bytes kept to 15 bits, compared with the two
			// big-endian bytes after the payload.
			iCreateCS &= 0x7fff;
			iCS = (bytSirf[iStart + iLen] << 8) + bytSirf[iStart + iLen + 1];
			if (iCreateCS == iCS)
			{					
				this.Zeitabgelaufen = false;
				Spanne = DateTime.Now.Ticks;
        FireEvent((MessageEnum)Buffer[0], Buffer);
			}			
			// Frames that fail the checksum are dropped here too, along with any bytes before the
			// marker.
			return bytSirf.GetRange(iStart + iLen + 2, bytSirf.Count - (iStart + iLen + 2));
		}
    private string GetNmea(string strNMEA)
    {
      strNMEA = strNMEA.Replace("\n", "").Replace("\r", "");      
      int start = strNMEA.IndexOf("$");
      if (start < 0 || start == strNMEA.Length - 2)
        return strNMEA;
      // Without a following '$' the sentence may be unfinished, so it is kept; a sentence is taken
      // only once the next one has begun.
      int end = strNMEA.IndexOf("$", start + 1);
      if( end > -1)
      {
        string sentence = strNMEA.Substring(start, end - start).Trim();
        if(sentence.StartsWith("$"))
        {
          // Any sentence starting with '$' restarts the timeout clock, even one whose checksum
          // then fails.
          this.Zeitabgelaufen = false;
          Spanne = DateTime.Now.Ticks;
          if (NMEACheck(ref sentence))
          {
            try
            {
              // Characters 3 to 5 give the type, e.g. GGA from "$GPGGA"; names that MessageEnum
              // lacks throw and are skipped.
              FireEvent((MessageEnum)Enum.Parse(typeof(MessageEnum), sentence.Substring(3, 3), true), sentence);
            }
            catch
            {
            }
          }
        }
        return strNMEA.Substring(end);
      }
      return strNMEA;
    }
    private bool NMEACheck(ref string str)
    {
      int startPos = str.IndexOf('$');
      int endPos = str.IndexOf('*');
      // Sentences lacking '*', or lacking two characters after it, pass unchecked.
      if (startPos >= endPos || endPos + 3 > str.Length)
        return true;
      byte chkSum = 0;
      for (int i = startPos + 1; i < endPos; i++)
        chkSum = (byte)(chkSum ^ (byte)str[i]);
      // Example: "$AB*03" XORs 0x41 and 0x42 to 0x03, giving "03"; lowercase hex digits would
      // never match.
      bool ok = chkSum.ToString("X2") == str.Substring(endPos + 1, 2);
      str = str.Substring(0, endPos); // nehme nur den Nutztext
      return ok; // gebe Check-Ergebnis zurück
    }
	}
}
