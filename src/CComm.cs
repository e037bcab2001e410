using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.Windows;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace LiAr
{
    /// <summary>
    /// Serial link to the speaker DSPs. The background Read thread assembles incoming frames, and
    /// the Cmd* methods send one request and block on a wait handle until the matching reply
    /// arrives or a timeout passes.
    /// </summary>
    public class CComm
    {
        private const byte COD_START = 0x55;    // Indicates the beginning of a new package
        private const byte COD_STOP = 0xaa;     // Indicates the end of a package
        /// <summary>
        /// Frame layout: 0x55, length low byte, address, then opcode in the low nibble with length
        /// bits 8..11 in the high nibble, then the payload, a 4-byte big-endian checksum and 0xAA.
        /// The length byte counts every byte except the start and stop marks.
        /// </summary>
        private const int LEN_HDR = 3;          // 3 bytes at the beginning of a package (\SYN, \len0, len1)
        /// <summary>
        /// The checksum is the plain sum of every byte from the length byte up to the last payload
        /// byte. For a 9-byte mute frame to address 3 this is 7 + 3 + 5 = 15.
        /// </summary>
        private const int LEN_CHKS = 4;         // 4 bytes at the end of a package for checksum (checksum without first three and last + COD_STOP)

        private SerialPort sport;
        private Thread readThread = null;
        private bool exitRead;
        object thisLock;
        
        /// <summary>
        /// All handles are AutoReset, so each Set releases exactly one waiting command, and each
        /// command resets its handle as it starts, so a reply that came after an earlier command
        /// gave up does not stand for its own. They are created and closed by the Read thread, so
        /// a Cmd* call is only valid while that thread is running.
        /// </summary>
        private EventWaitHandle flag_rcv_ack;
        private EventWaitHandle flag_rcv_identifyloudspeaker;
        private EventWaitHandle flag_rcv_checkloudspeaker;
        private EventWaitHandle flag_rcv_reset;
        private EventWaitHandle flag_rcv_getfilter;

        public List<byte> in_buffer;
        /// <summary>
        /// Holds the last complete frame; CheckNewMessage replaces it with each new one. The
        /// commands read and clear it under thisLock, as the Read thread writes it.
        /// </summary>
        public List<byte> message;

        public int nBoxes;
        public bool bAllBoxes;
        public List<byte> rollCall = new List<byte>();
        public bool network_checked;

        public List<DSPSettings> dsp_settings = new List<DSPSettings>();

        public bool bMuteAll = false;

        public bool bGlobalEQBypass = true;

        public CComm()
        {
            sport = new SerialPort();        
            sport.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(sport_ErrorReceived);
            thisLock = new object();
        }
        private void sport_ErrorReceived(object sender, SerialErrorReceivedEventArgs e) {
            MessageBox.Show(Program.mainform, e.ToString(), "COM error",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Returns 0 on success, 1 if the port did not open, and -1 if the reader could not start.
        /// </summary>
        public int Open(string name, int baudrate, Parity parity, int databits, StopBits stopbits, Handshake handshake)
        {
            in_buffer = new List<byte>();
            message = new List<byte>();

            nBoxes = 0;
            bAllBoxes = false;

            network_checked = false;
            Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
            sport.PortName = name;
            sport.BaudRate = baudrate;
            sport.Parity = parity;
            sport.DataBits = databits;
            sport.StopBits = stopbits;
            sport.Handshake = handshake;
            // The 500 ms read timeout also bounds how long the reader takes to notice exitRead,
            // because each ReadByte timeout is swallowed and the loop condition is checked again.
            sport.WriteTimeout = 500;
            sport.ReadTimeout = 500;

            try { sport.Open(); } catch (Exception) { return 1; }
            if (!sport.IsOpen)
                return 1;
            
            // Open a new thread for incoming message
            readThread = new Thread(Read);
            // A freshly constructed Thread is always Unstarted, so the else branch is not reached
            // with the code as shown.
            if (readThread.ThreadState == ThreadState.Unstarted )
            {
                exitRead = false;
                readThread.Start();
            }
            else
            {
                sport.Close();
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Same as the full overload but with fixed settings: 9600 baud, 8 data bits, no parity,
        /// one stop bit, no handshake. A null or empty name returns -1 and only refreshes the
        /// network panel.
        /// </summary>
        public int Open(string name)
        {
            if (name != string.Empty && name != null)
            {
                in_buffer = new List<byte>();
                message = new List<byte>();

                nBoxes = 0;
                bAllBoxes = false;

                sport.PortName = name;
                sport.BaudRate = 9600;
                sport.Parity = Parity.None;
                sport.DataBits = 8;
                sport.StopBits = StopBits.One;
                sport.Handshake = Handshake.None;
                sport.WriteTimeout = 500;
                sport.ReadTimeout = 500;


                try { sport.Open(); } catch (Exception) { return 1; }
                if (!sport.IsOpen)
                    return 1;

                // Open a new thread for incoming message
                readThread = new Thread(Read);
                if (readThread.ThreadState == ThreadState.Unstarted)
                {
                    exitRead = false;
                    readThread.Start();
                }
                else
                {
                    sport.Close();
                    return -1;
                }


                // The DSP check and identify buttons become usable only once the reader thread is
                // running.
                Program.mainform.frmProperties.btnDSP_Check.Enabled = true;
                Program.mainform.frmProperties.btnDSP_Identify.Enabled = true;

                return 0;
            }
            else {
                Program.mainform.frmProperties.UpdateNetworkPanel();
                return -1;
            }
            
        }
        public void Close()
        {
            // Close the COM port
            if (readThread != null)
            {
                // Close busy-waits until the reader leaves its loop. This can take up to one
                // ReadTimeout (500 ms), because the reader only checks exitRead between reads.
                exitRead = true;
                do {} while (readThread.IsAlive);
                readThread = null;
                // The port is closed only after the reader has stopped, so ReadByte is never
                // called on a closed port from this path.
                sport.Close();

                if (in_buffer != null)
                {
                    in_buffer.Clear();
                    in_buffer = null;
                }
                if (message != null)
                {
                    message.Clear();
                    message = null;
                }
            }
            
            network_checked = false;
            if (Program.mainform.frmGlobalEQ != null)
                Program.mainform.frmGlobalEQ.UpdateCheckEqOnOff();
        }
        public bool GetPortStatus()
        {
            // returns true if port is open, false if port is closed
            if (sport != null)
                return sport.IsOpen;
            else
                return false;
        }
        /// <summary>
        /// Reader thread body. It adds one byte at a time to in_buffer and, when CheckNewMessage
        /// completes a frame, signals the handle that belongs to that frame's opcode.
        /// </summary>
        public void Read()
        {
            try
            {
                flag_rcv_ack = new EventWaitHandle(false, EventResetMode.AutoReset);
                flag_rcv_identifyloudspeaker = new EventWaitHandle(false, EventResetMode.AutoReset);
                flag_rcv_checkloudspeaker = new EventWaitHandle(false, EventResetMode.AutoReset);
                flag_rcv_reset = new EventWaitHandle(false, EventResetMode.AutoReset);
                flag_rcv_getfilter = new EventWaitHandle(false, EventResetMode.AutoReset);

                while (!exitRead)
                {
                    try
                    {
                        // The byte is read before the lock is taken, so a waiting read does not
                        // keep the commands out; the lock is held across the frame check, so
                        // in_buffer and message are not changed by this thread while a command
                        // holds thisLock.
                        int i = sport.ReadByte();
                        lock (thisLock)
                        {
                            if (i != -1)
                                in_buffer.Add((byte)i);

                            if (CheckNewMessage() == 1)
                            {
                                // Handle dispatcher of different methods                            
                                switch ((COMMRTN)message[3])
                                {
                                    case COMMRTN.OPCODE_RCV_ACK:
                                        flag_rcv_ack.Set();
                                        break;

                                    case COMMRTN.OPCODE_SND_IDENTIFYLOUDSPEAKER:
                                        flag_rcv_identifyloudspeaker.Set();
                                        break;

                                    case COMMRTN.OPCODE_SND_CHECKLOUDSPEAKER:
                                        flag_rcv_checkloudspeaker.Set();
                                        break;

                                    case COMMRTN.OPCODE_SND_RESET:
                                        flag_rcv_reset.Set();
                                        break;

                                    case COMMRTN.OPCODE_SND_GETFILTER:
                                        flag_rcv_getfilter.Set();
                                        break;

                                    // Frames with this opcode are accepted but signal nothing; the
                                    // next frame replaces them in message.
                                    case COMMRTN.OPCODE_SND_SETFILTER:
                                        break;
                                }
                            }
                        }
                    }
                    catch (TimeoutException) { }
                }

                // Close everything
                flag_rcv_ack.Close();
                flag_rcv_identifyloudspeaker.Close();
                flag_rcv_checkloudspeaker.Close();
                flag_rcv_reset.Close();
                flag_rcv_getfilter.Close();
            }
            catch (System.IO.IOException e)
            {
                MessageBox.Show(Program.mainform, e.Source, e.Message,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Frames are parsed from index 0 only. Any byte other than 0x55 at the start discards
        /// everything buffered, so resynchronisation happens on the next 0x55 that arrives after a
        /// clear.
        /// </summary>
        public int CheckNewMessage()
        {
            // Process the in_buffer and extract messages
            // Returns 1 if one new message is completed
            // Returns 0 if message is not completed
            // Returns -1 if error is detected
            if (in_buffer.Count > 0 )
            {
                int i;
                int total = in_buffer.Count;
                int nbytes = 0;
                
                if (total >= 1)
                {
                    if( in_buffer[0] != COD_START ) {
                        in_buffer.Clear();
                        return -1;
                    }
                    if (total >= 2)
                    {
                        // Delete first symbol and get message length + last symbol
                        if (total >= 2)
                            nbytes = in_buffer[1];
                        if (total >= 4)
                        {
                            // The length extension sits in the high nibble of byte 3. For example,
                            // 0x21 adds 2 * 256 = 512 to the low length byte.
                            uint value2 = (uint)((in_buffer[3] & 0xF0) >> 4);
                            if (value2 > 0)
                                nbytes += 256 * (int)value2;
                        }

                        // Check if total length is valid
                        if (nbytes < (LEN_HDR + LEN_CHKS - 1))
                        {
                            in_buffer.Clear();
                            return -1;
                        }

                        // A frame is complete when the buffer holds the start mark, nbytes bytes
                        // and the stop mark. For example, length 7 means 9 bytes.
                        if (total == nbytes + 2)
                        {
                            // Check if stop symbol is valid
                            if (in_buffer[nbytes + 1] != COD_STOP)
                            {
                                in_buffer.Clear();
                                return -1;
                            }
                            // Compute checksum
                            int chksum = 0;
                            // The sum runs from index 1 through nbytes - 4. With nbytes = 8 this
                            // is bytes 1..4, and the checksum sits at 5..8.
                            for (i = 1; i <= nbytes - LEN_CHKS; i++)
                                chksum += in_buffer[i];

                            // Get checksum from buffer
                            uint value1 = (uint)in_buffer[nbytes - 3] << 24;
                            uint value2 = (uint)in_buffer[nbytes - 2] << 16;
                            uint value3 = (uint)in_buffer[nbytes - 1] << 8;
                            uint value4 = in_buffer[nbytes];
                            // If the checksum does not match, the frame is dropped like one with a
                            // bad stop mark.
                            int chksum_c = (int)(value1 + value2 + value3 + value4);
                            if (chksum == chksum_c)
                            {
                                // New message available -> move to the message buffer, in place of
                                // the frame before it
                                message.Clear();
                                foreach (byte b in in_buffer)
                                    message.Add(b);
                                // Only the opcode is kept in byte 3, so the dispatch switch and
                                // later readers do not see the length extension.
                                message[3] = (byte)(message[3] & 0x0F);
                                in_buffer.Clear();
                                return 1;
                            }
                            in_buffer.Clear();
                            return -1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Broadcasts command 1. On reply it sets nBoxes from payload byte 4. Returns -1 if no
        /// reply arrives within 5 s.
        /// </summary>
        public int CmdIdentifyLoudspeaker()
        {
            // Send command for identify loudspeakers on the network
            lock (thisLock) { in_buffer.Clear(); flag_rcv_identifyloudspeaker.Reset(); }
            
            int tx_length = 10;
            byte[] bytes = new byte[tx_length];
            bytes[0] = COD_START;
            bytes[1] = 0x08;    // (LEN(4) + LEN(4)<<4)
            bytes[2] = 0x01;    // broadcast packet
            bytes[3] = (byte)COMMRTN.OPCODE_SND_IDENTIFYLOUDSPEAKER;    // command 1
            bytes[4] = 0x00;    // checksum1
            bytes[5] = 0x00;    // checksum2
            bytes[6] = 0x00;    // checksam3
            bytes[7] = 0x00;    // checksum4
            // 8 + 1 + 1 + 0 = 10 = 0x0a. The checksum here covers bytes 1..4, because the length
            // is 8.
            bytes[8] = 0x0a;    // bytes[1]+bytes[2]+...-85    
            bytes[9] = COD_STOP;    // Stop mark

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_identifyloudspeaker.WaitOne(5000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }
            
            // Process message
            lock (thisLock)
            {
                nBoxes = message[4];
                message.Clear();
            }
                return 0;
        }
        /// <summary>
        /// Broadcasts command 2. Returns -1 after 5 s without a reply.
        /// </summary>
        public int CmdCheckLoudspeaker()
        {
            // Send command for check loudspeakers on the network
            lock (thisLock) { in_buffer.Clear(); flag_rcv_checkloudspeaker.Reset(); }

            int tx_length = 9;
            byte[] bytes = new byte[tx_length];
            bytes[0] = COD_START;
            bytes[1] = 0x07;    // (LEN(4) + LEN(4)<<4)
            bytes[2] = 0x00;    // broadcast packet
            bytes[3] = (byte)COMMRTN.OPCODE_SND_CHECKLOUDSPEAKER;    // command 2
            bytes[4] = 0x00;    // checksum1
            bytes[5] = 0x00;    // checksum2
            bytes[6] = 0x00;    // checksam3
            // 7 + 0 + 2 = 9. For a 9-byte frame the checksum covers bytes 1..3.
            bytes[7] = 0x09;    // checksum4
            bytes[8] = COD_STOP;    // Stop mark

            // send stuff
            sport.Write(bytes, 0, tx_length);
            
            // Wait for reply
            if (!flag_rcv_checkloudspeaker.WaitOne(5000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }
            
            // Process message
            rollCall.Clear();
            // The payload length is the length byte minus the 7 bytes of header and checksum, and
            // each payload byte becomes one rollCall entry. For example, length 10 gives three
            // entries.
            lock (thisLock)
            {
                for (int i = 0; i < message[1] - 7; i++)
                    rollCall.Add(message[4 + i]);
                message.Clear();
            }

            nBoxes = rollCall.Count;
            return 0;
        }
        /// <summary>
        /// Sends 25 biquad coefficients (5 sections of 5) as 3-byte values, followed by the 5
        /// filters' enable and index fields. Returns -1 if no ACK arrives within 10 s.
        /// </summary>
        public int CmdWriteGlobalEQ(int address, bool bGlobalBypass)
        {
            // Send filter info for GLOBAL EQ
            // This function is very similar as WriteFilter
            // The only difference is tha no delay values is sent
            lock (thisLock) { in_buffer.Clear(); flag_rcv_ack.Reset(); }
            int m, n;

            // Message size: 25 coefficients of 3 bytes and 5 entries of 5 bytes
            int tx_length = 4 + 3 * 25 + 5 * 5 + 5;
            int d;

            // Calculate length and place it byte[1] and byte[3]
            uint byte3 = (uint)((tx_length & 0xFF00) >> 4);

            // Start writting the message
            byte[] bytes = new byte[tx_length];

            // Header (hbyte, length, address, command and length extension of 4 bits)
            bytes[0] = COD_START;
            bytes[1] = (byte)((tx_length - 2) & 0xFF);
            bytes[2] = (byte)address;
            bytes[3] = (byte)( (uint)COMMRTN.OPCODE_SND_WRITE_GLOBALEQ | byte3 );

            // Skip bytes 4 to 7 (checksum)
            uint chksm = (uint)bytes[1] + (uint)bytes[2] + (uint)bytes[3];

            // Construct message and checksum (bytes 8 to tx_length - 7)
            float[] d_EQ_coeffs = new float[25];
            FilterInfo[] eqinfo = new FilterInfo[5];
            for (m = 0; m < 5; m++)
            {
                // Bypass only forces the enables used to compute the coefficients. The
                // graphic-struct enables written further down still come from the project.
                if (bGlobalBypass == true)
                    eqinfo[m].enable = false;
                else
                    eqinfo[m].enable = Program.project.globalEQ.filter[m].enable;
                eqinfo[m].type = Program.project.globalEQ.filter[m].GetTypeValue();
                eqinfo[m].freq = Program.project.globalEQ.filter[m].GetFreqValue();
                eqinfo[m].gain = Program.project.globalEQ.filter[m].GetGainValue();
                eqinfo[m].Q = Program.project.globalEQ.filter[m].GetQValue();
            }
            PROCESSING.getFilterTaps(eqinfo, d_EQ_coeffs);

            int start = 4;
            for (m = 0; m < 5; m++)
            {
                for (n = 0; n < 5; n++)
                {
                    d = 1;
                    if (n == 3 || n == 4) // Negative sign for coeffs A1 and A2
                        d = -1;
                    // Coefficients are divided by 8 before conversion. A1 and A2 (indices 3 and 4)
                    // are sent negated.
                    uint value = DSPSettings.Convert_Float_to_DSPFloat(d * d_EQ_coeffs[m * 5 + n] / 8f);
                    byte value3 = (byte)((value & 0xFF0000) >> 16);
                    byte value2 = (byte)((value & 0xFF00) >> 8);
                    byte value1 = (byte)(value & 0xFF);
                    // Each coefficient is written little-endian from the low 24 bits of the
                    // converted value.
                    bytes[start + (m * 5 + n) * 3] = value1;
                    bytes[start + (m * 5 + n) * 3 + 1] = value2;
                    bytes[start + (m * 5 + n) * 3 + 2] = value3;
                    chksm = chksm + value3 + value2 + value1;
                }
                // Change position for some coefficients                
                byte tmp1 = bytes[start + (m * 5 + 2) * 3];
                byte tmp2 = bytes[start + (m * 5 + 2) * 3 + 1];
                byte tmp3 = bytes[start + (m * 5 + 2) * 3 + 2];
                bytes[start + (m * 5 + 2) * 3] = bytes[start + (m * 5) * 3];
                bytes[start + (m * 5 + 2) * 3 + 1] = bytes[start + (m * 5) * 3 + 1];
                bytes[start + (m * 5 + 2) * 3 + 2] = bytes[start + (m * 5) * 3 + 2];
                bytes[start + (m * 5) * 3] = tmp1;
                bytes[start + (m * 5) * 3 + 1] = tmp2;
                bytes[start + (m * 5) * 3 + 2] = tmp3;

                tmp1 = bytes[start + (m * 5 + 4) * 3];
                tmp2 = bytes[start + (m * 5 + 4) * 3 + 1];
                tmp3 = bytes[start + (m * 5 + 4) * 3 + 2];
                bytes[start + (m * 5 + 4) * 3] = bytes[start + (m * 5 + 3) * 3];
                bytes[start + (m * 5 + 4) * 3 + 1] = bytes[start + (m * 5 + 3) * 3 + 1];
                bytes[start + (m * 5 + 4) * 3 + 2] = bytes[start + (m * 5 + 3) * 3 + 2];
                bytes[start + (m * 5 + 3) * 3] = tmp1;
                bytes[start + (m * 5 + 3) * 3 + 1] = tmp2;
                bytes[start + (m * 5 + 3) * 3 + 2] = tmp3;
            }
            // Setting enable and entries of GRAPHIC STRUCT
            start += 25 * 3;
            for (m = 0; m < 5; m++)
            {
                // Five bytes per filter in the order enable, type, freq, gain, Q. CmdReadFilter
                // compares eq_params in this same order.
                uint value0 = Convert.ToByte(Program.project.globalEQ.filter[m].enable);
                bytes[start + m * 5] = (byte)value0;
                chksm = chksm + value0;
                uint value1 = Convert.ToByte(Program.project.globalEQ.filter[m].idx_type);
                bytes[start + m * 5 + 1] = (byte)value1;
                chksm = chksm + value1;
                uint value2 = Convert.ToByte(Program.project.globalEQ.filter[m].idx_freq);
                bytes[start + m * 5 + 2] = (byte)value2;
                chksm = chksm + value2;
                uint value3 = Convert.ToByte(Program.project.globalEQ.filter[m].idx_gain);
                bytes[start + m * 5 + 3] = (byte)value3;
                chksm = chksm + value3;
                uint value4 = Convert.ToByte(Program.project.globalEQ.filter[m].idx_Q);
                bytes[start + m * 5 + 4] = (byte)value4;
                chksm = chksm + value4;
            }
            byte value_a = (byte)((chksm & 0xFF000000) >> 24);
            byte value_b = (byte)((chksm & 0x00FF0000) >> 16);
            byte value_c = (byte)((chksm & 0x0000FF00) >> 8);
            byte value_d = (byte)((chksm & 0x000000FF) >> 0);
            start += 5 * 5;
            bytes[start] = value_a;
            bytes[start + 1] = value_b;
            bytes[start + 2] = value_c;
            bytes[start + 3] = value_d;

            // STOP mark
            bytes[start + 4] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);


            // Wait for reply
            if (!flag_rcv_ack.WaitOne(10000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Check reply
            lock (thisLock) message.Clear();
                return 0;
        }
        /// <summary>
        /// Sends per-channel delays and filter indices for one box. The address is 1-based into
        /// dsp_settings. Returns -1 if no ACK arrives within 10 s.
        /// </summary>
        public int CmdWriteFilter(int address) // send filter info
        {
            lock (thisLock) { in_buffer.Clear(); flag_rcv_ack.Reset(); }
            int n;

            // Message size is determined by number of channels
            int tx_length = 4 + dsp_settings[address - 1].nchannels * 4 + 5;

            // Calculate length and place it byte[1] and byte[3]
            uint byte3 = (uint)((tx_length & 0xFF00) >> 4);

            // Start writting the message
            byte[] bytes = new byte[tx_length];

            // Header (hbyte, length, address, command and length extension of 4 bits)
            bytes[0] = COD_START;
            bytes[1] = (byte)((tx_length - 2) & 0xFF);
            bytes[2] = (byte)address;
            bytes[3] = (byte)((uint)COMMRTN.OPCODE_SND_SETFILTER | byte3);

            // Skip bytes 4 to 7 (checksum)
            uint chksm = (uint)bytes[1] + (uint)bytes[2] + (uint)bytes[3];

            // Construct message and checksum (bytes 8 to tx_length - 7)
            int start = 4;
            for (n = 0; n < dsp_settings[address - 1].nchannels; n++)
            {
                // Get delay values from the one on DSP board
                uint value = dsp_settings[address - 1].delay[n];                
                // Only the low 24 bits of a delay are sent, little-endian. Anything above that is
                // lost.
                byte value3 = (byte)((value & 0xFF0000) >> 16);
                byte value2 = (byte)((value & 0xFF00) >> 8);
                byte value1 = (byte)(value & 0xFF);
                bytes[start + n * 3] = value1;
                bytes[start + n * 3 + 1] = value2;
                bytes[start + n * 3 + 2] = value3;
                chksm = chksm + value3 + value2 + value1;
            }
            start += dsp_settings[address - 1].nchannels * 3;

            for (n = 0; n < dsp_settings[address - 1].nchannels; n++)
            {
                bytes[start + n] = (byte)((dsp_settings[address - 1].index_filter[n] & 0xFF));
                chksm = chksm + bytes[start + n];
            }

            byte value_a = (byte)((chksm & 0xFF000000) >> 24);
            byte value_b = (byte)((chksm & 0x00FF0000) >> 16);
            byte value_c = (byte)((chksm & 0x0000FF00) >> 8);
            byte value_d = (byte)((chksm & 0x000000FF) >> 0);
            start += dsp_settings[address - 1].nchannels;
            bytes[start] = value_a;
            bytes[start + 1] = value_b;
            bytes[start + 2] = value_c;
            bytes[start + 3] = value_d;

            // STOP mark
            bytes[start + 4] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);


            // Wait for reply
            if (!flag_rcv_ack.WaitOne(10000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Check reply
            lock (thisLock) message.Clear();
                return 0;
        }
        /// <summary>
        /// Sends box gain, per-channel source gains and the selected preset index. Returns -1 if no
        /// ACK arrives within 10 s.
        /// </summary>
        public int CmdWritePresetGain(int address)
        {
            CLASystemBox box = Program.GetBoxFromAddress(address);
            // Send gain and preset info
            lock (thisLock) { in_buffer.Clear(); flag_rcv_ack.Reset(); }


            int i, n;

            // Message size is determined by number of channels
            // 1 byte for box total gain and 1 byte for each offset 
            int tx_length = 4 + 1 + dsp_settings[address - 1].nchannels + 1 + 5;

            // Calculate length and place it byte[1] and byte[3]
            uint byte3 = (uint)((tx_length & 0xFF00) >> 4);

            // Start writting the message
            byte[] bytes = new byte[tx_length];

            // Header (hbyte, length, address, command and length extension of 4 bits)
            bytes[0] = COD_START;
            bytes[1] = (byte)(tx_length - 2);
            bytes[2] = (byte)address;
            bytes[3] = (byte)((uint)COMMRTN.OPCODE_SND_PRESETGAIN | byte3);

            uint chksm = (uint)bytes[1] + (uint)bytes[2] + (uint)bytes[3];

            // Construct message and checksum (bytes 8 to tx_length - 7)
            int start = 4;
            //BOX GAIN
            float db = 0;
            box.GetBoxGain(ref db);
            // Gains are sent as the truncated magnitude in dB. The sign is not sent, so -6.7 dB
            // goes out as 6.
            bytes[start] = (byte)Math.Abs(db);
            chksm += bytes[start];
            //SOURCE GAINS
            for (i = 0; i < dsp_settings[address - 1].nchannels; i++)
            {
                box.GetSourceGain(i, box.sourcegains[i], ref db);
                bytes[start + 1 + i] = (byte)Math.Abs( db );
                chksm += bytes[start + 1 + i];
            }

            start += dsp_settings[address - 1].nchannels + 1;
            //PRESET
            byte index = 0;
            // The preset is sent as its position in the model's list. If no name matches the combo
            // selection, the index equals the preset count.
            foreach (CLAPreset p in Program.project.model.GetPresets())
            {
                if (p.name == Program.mainform.frmProperties.GetCmbPresetSelectItems())
                {
                    break;
                }
                index++;
            }
            bytes[start] = index;
            chksm += index;

            byte value_a = (byte)((chksm & 0xFF000000) >> 24);
            byte value_b = (byte)((chksm & 0x00FF0000) >> 16);
            byte value_c = (byte)((chksm & 0x0000FF00) >> 8);
            byte value_d = (byte)((chksm & 0x000000FF) >> 0);
            bytes[start + 1] = value_a;
            bytes[start + 2] = value_b;
            bytes[start + 3] = value_c;
            bytes[start + 4] = value_d;
                       

            // STOP mark
            bytes[start + 5] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_ack.WaitOne(10000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Check reply
            lock (thisLock) message.Clear();
                return 0;
        }
        /// <summary>
        /// Sends one angle byte per channel, then dispersion and beamwidth, all as signed degrees.
        /// Returns -1 if no ACK arrives within 10 s.
        /// </summary>
        public int CmdWriteSourceAngle(int address)
        {
            lock (thisLock) { in_buffer.Clear(); flag_rcv_ack.Reset(); }
            int n;

            CLASystem sys = Program.GetSystemFromAddress(address);
            CLASystemBox box = Program.GetBoxFromAddress(address);
            int tx_length = 4 + dsp_settings[address - 1].nchannels + 2 + 5;


            // Calculate length and place it byte[1] and byte[3]
            uint byte3 = (uint)((tx_length & 0xFF00) >> 4);

            // Start writting the message
            byte[] bytes = new byte[tx_length];

            // Header (hbyte, length, address, command and length extension of 4 bits)
            bytes[0] = COD_START;
            bytes[1] = (byte)((tx_length - 2) & 0xFF);
            bytes[2] = (byte)address;
            bytes[3] = (byte)((uint)COMMRTN.OPCODE_SND_SOURCEANGLE | byte3);

            // Skip bytes 4 to 7 (checksum)
            uint chksm = (uint)bytes[1] + (uint)bytes[2] + (uint)bytes[3];

            // Construct message and checksum

            // A stacked array's angles are sent negated, as Check settings and Download read them.
            int pol = sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED ? -1 : 1;
            float angle_temp = 0;
            sbyte auxValue;
            byte byte_equiv;
            int cnt = 0;
            // start is 3 because every write below uses start + offset + 1. The first angle
            // therefore lands at byte 4.
            int start = 3;
            for (n = 0; n < dsp_settings[address - 1].nchannels; n++)
            {
                // Get source angles of the box
                box.GetSourceAngle(n, box.sourceangles[n], pol, ref angle_temp);
                // Radians are converted to whole degrees. Convert.ToSByte rounds and throws
                // OverflowException outside -128..127.
                auxValue = System.Convert.ToSByte(angle_temp * 180.0 / Math.PI);
                if (auxValue < 0)
                {
                    byte_equiv = (byte)(-auxValue);
                    // Negating and then adding one back gives the two's complement byte. For
                    // example, -5 becomes 0xFB.
                    byte_equiv = (byte)(~byte_equiv + 1);
                }
                else
                    byte_equiv = (byte)(auxValue);
                bytes[start + n + 1] = byte_equiv;
                chksm = chksm + bytes[start + n + 1];
                cnt++;            
            }

            start += cnt;

            //Dispersion Angle
            angle_temp = (float)Math.Round(sys.angleDP);
            auxValue = System.Convert.ToSByte(angle_temp);
            if (auxValue < 0)
            {
                byte_equiv = (byte)(-auxValue);
                byte_equiv = (byte)(~byte_equiv + 1);
            }
            else
                byte_equiv = (byte)(auxValue);
            bytes[start + 1] = byte_equiv;
            chksm = chksm + bytes[start + 1];

            //Beamwidth
            angle_temp = (float)Math.Round(sys.beamwidthDP);
            auxValue = System.Convert.ToSByte(angle_temp);
            if (auxValue < 0)
            {
                byte_equiv = (byte)(-auxValue);
                byte_equiv = (byte)(~byte_equiv + 1);
            }
            else
                byte_equiv = (byte)(auxValue);
            bytes[start + 2] = byte_equiv;
            chksm = chksm + bytes[start + 2];

            start += 2;

            byte value_a = (byte)((chksm & 0xFF000000) >> 24);
            byte value_b = (byte)((chksm & 0x00FF0000) >> 16);
            byte value_c = (byte)((chksm & 0x0000FF00) >> 8);
            byte value_d = (byte)((chksm & 0x000000FF) >> 0);
            bytes[start + 1] = value_a;
            bytes[start + 2] = value_b;
            bytes[start + 3] = value_c;
            bytes[start + 4] = value_d;

            // STOP mark
            bytes[start + 5] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_ack.WaitOne(10000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Check reply
            lock (thisLock) message.Clear();
            return 0;
        }
        /// <summary>
        /// Asks one box for all its settings. Returns -1 on timeout, 2 if the reply is from another
        /// address, 1 if it differs from the project, and 0 otherwise. The project comparison runs
        /// only when data is null.
        /// </summary>
        public int CmdReadFilter(byte address, DSPDataRead data)
        {
            int n, m, l;
            int pos;
            byte[] bytes;
            byte chksm;
            bool bCallFromProject = false;
            int result = 0;

            CLASystem sys = Program.GetSystemFromAddress(address);
            CLASystemBox box = Program.GetBoxFromAddress(address);

            if (data == null)
            {
                data = new DSPDataRead();
                bCallFromProject = true;
            }
            data.address = address;

            lock (thisLock) { in_buffer.Clear(); flag_rcv_getfilter.Reset(); }

            // Discard pending input
            sport.DiscardInBuffer();

            // Message size: header, zero bytes, checksum and stop mark
            int tx_length = 4 + 5;

            // Construct message and checksum
            pos = 0;
            bytes = new byte[tx_length];
            // A single-byte checksum works here because 7 + address + 4 stays below 256 for
            // addresses up to 244. The three higher checksum bytes stay 0.
            chksm = (byte)(7 + address + (int)COMMRTN.OPCODE_SND_GETFILTER);
            bytes[pos + 0] = COD_START;
            bytes[pos + 1] = 0x07;
            bytes[pos + 2] = address;
            bytes[pos + 3] = (byte)COMMRTN.OPCODE_SND_GETFILTER;
            bytes[pos + 4] = 0x00;
            bytes[pos + 5] = 0x00;
            bytes[pos + 6] = 0x00;
            bytes[pos + 7] = chksm;
            bytes[pos + 8] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_getfilter.WaitOne(5000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // The reply is read from a copy taken under the lock, as the Read thread may put a
            // later frame in its place meanwhile.
            List<byte> message;
            lock (thisLock) message = new List<byte>(this.message);

            // Reply payload order: address, 3-byte delays, filter indices, total gain, source
            // gains, preset, 25 EQ bytes, source angles, dispersion, beamwidth.
            if (message[4] == address)
            {
                // The Box responded with OK message. Update local data
                data.settings = new DSPSettings(address, dsp_settings[address - 1].nchannels);

                // Get delay
                pos = 5;
                for(n = 0; n < data.settings.nchannels; n++) {
                    // Delays come back little-endian in 3 bytes, which mirrors how CmdWriteFilter
                    // sends them.
                    byte b1 = message[pos + n*3];
                    uint b2 = (uint)message[pos + n*3 + 1] << 8;
                    uint b3 = (uint)message[pos + n *3 + 2] << 16;
                    data.settings.delay[n] = b3 + b2 + b1;
                }

                // Get index
                pos += data.settings.nchannels*3;
                for (n = 0; n < data.settings.nchannels; n++)
                {
                    data.settings.index_filter[n] = message[pos + n];
                }

                // Update filter values from index
                data.settings.LoadFilterCoeffFromIndex();

                pos += data.settings.nchannels;

                data.source_gain = new byte[data.settings.nchannels];

                // Get master gain
                data.total_gain = message[pos + 0];
                for (n = 0; n < data.settings.nchannels; n++)
                    data.source_gain[n] = message[pos + n + 1];

                data.network_preset = message[pos + data.settings.nchannels + 1];

                data.eq_params = new byte[25];

                // Get Global EQ                                
                pos += data.settings.nchannels + 2;
                for (n = 0; n < 5; n++)
                {
                    for (m = 0; m < 5; m++)
                    {
                        data.eq_params[n * 5 + m] = Convert.ToByte(message[pos + n * 5 + m]);
                    }
                }

                data.source_angle = new sbyte[data.settings.nchannels];

                //Angle Delay
                pos += 25;
                for (n = 0; n < data.settings.nchannels; n++)
                {
                    byte temp_angle = message[pos + n];
                    sbyte auxValue;
                    if (temp_angle < 0)
                    {
                        temp_angle -= 1;
                        temp_angle = (byte)~temp_angle;
                        auxValue = (sbyte)(-temp_angle);
                    }
                    else
                        auxValue = (sbyte)(temp_angle);
                    data.source_angle[n] = Convert.ToSByte(auxValue);
                }

                pos += data.settings.nchannels;
                sbyte aux;

                //Angle Dispersion
                byte dati = message[pos + 0];
                if (dati < 0)
                {
                    dati -= 1;
                    dati = (byte)~dati;
                    aux = (sbyte)(-dati);
                }
                else
                    aux = (sbyte)dati;
                data.angle_DP = Convert.ToSingle(aux);
                //Beamwidth
                dati = message[pos + 1];
                if (dati < 0)
                {
                    dati -= 1;
                    dati = (byte)~dati;
                    aux = (sbyte)(-dati);
                }
                else
                    aux = (sbyte)dati;
                data.beamwidth_DP = Convert.ToSingle(aux);
                // Check if message information differs from the data on the wholecast
                if (bCallFromProject)
                {
                    bool bDifferent = false;
                    byte index = 0;
                    foreach (CLAPreset p in Program.project.model.GetPresets())
                    {
                        if (p.name == Program.mainform.frmProperties.GetCmbPresetSelectItems())
                        {
                            break;
                        }
                        index++;
                    }

                    if (index != data.network_preset)
                    {
                        bDifferent = true;
                    }

                    float sign, db;
                    if (sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                        sign = 1.0f;
                    else if (sys.frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                        sign = -1.0f;
                    else
                        sign = 0;
                    // Sign applied to the angle comparison: flown gives -1, stacked gives +1, any
                    // other frame type gives 0.
                    sign *= -1.0f;
                    

                    for (l = 0; l < data.settings.nchannels && !bDifferent; l++)
                    {
                        db = 0;
                        box.GetSourceGain(l, box.sourcegains[l], ref db);
                        // Gains are compared as text of the same truncated magnitude that
                        // CmdWritePresetGain sends, so the comparison matches what was written.
                        if (data.source_gain[l].ToString() != ((byte)Math.Abs(db)).ToString())
                        {
                            bDifferent = true;
                        }
                        db = 0;
                        box.GetSourceAngleDeg(l, box.sourceangles[l], -sign, ref db);
                        // The device angle is compared with the degrees rounded to a whole one, as
                        // CmdWriteSourceAngle sends them.
                        if (data.source_angle[l] != System.Convert.ToSByte(db))
                        {
                            bDifferent = true;
                        }
                    }

                    float value=0;
                    box.GetBoxGain(ref value);
                    if (data.total_gain != (byte)Math.Abs(value))
                    {
                        bDifferent = true;
                    }

                    for (l = 0; l < data.settings.nchannels && !bDifferent; l++)
                    {
                        // 32 coefficients per channel are compared with a tolerance of 1e-6.
                        for (m = 0; m < 32 && !bDifferent; m++)
                        {
                            if (Math.Abs(dsp_settings[address - 1].coeffs[l, m] - data.settings.coeffs[l, m]) > 0.000001f)
                            {
                                bDifferent = true;
                            }
                        }
                    }

                    
                    for ( l = 0; l < 5 && !bDifferent; l++)
                    {

                        byte enable = Convert.ToByte(Program.project.globalEQ.filter[l].enable);
                        byte idx_type = Convert.ToByte(Program.project.globalEQ.filter[l].idx_type);
                        byte idx_freq = Convert.ToByte(Program.project.globalEQ.filter[l].idx_freq);
                        byte idx_gain = Convert.ToByte(Program.project.globalEQ.filter[l].idx_gain);
                        byte idx_Q = Convert.ToByte(Program.project.globalEQ.filter[l].idx_Q);

                        if (data.eq_params[l * 5 + 0] != enable ||
                            data.eq_params[l * 5 + 1] != idx_type ||
                            data.eq_params[l * 5 + 2] != idx_freq ||
                            data.eq_params[l * 5 + 3] != idx_gain ||
                            data.eq_params[l * 5 + 4] != idx_Q)
                        {
                            bDifferent = true;
                        }
                    }

                    // If there is a difference, return 1 signaling that
                    // data must be written to the network
                    if (bDifferent)
                        result = 1;
                }
            }
            else 
                result = 2;

            lock (thisLock) this.message.Clear();
            return result;
        }
        /// <summary>
        /// Command 5 to one box. Returns -1 if no ACK arrives within 5 s.
        /// </summary>
        public int CmdMuteON(byte address)
        {
            lock (thisLock) { in_buffer.Clear(); flag_rcv_ack.Reset(); }

            int tx_length = 9;
            byte[] bytes = new byte[tx_length];
            byte chksm = (byte)(7 + address + (int)COMMRTN.OPCODE_SND_MUTEON);
            bytes[0] = COD_START;
            bytes[1] = 0x07;
            bytes[2] = address;
            bytes[3] = (byte)COMMRTN.OPCODE_SND_MUTEON;
            bytes[4] = 0x00;
            bytes[5] = 0x00;
            bytes[6] = 0x00;
            bytes[7] = chksm;
            bytes[8] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_ack.WaitOne(5000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Check reply
            lock (thisLock) message.Clear();
                return 0;
        }
        /// <summary>
        /// Command 6 to one box. Returns -1 if no ACK arrives within 5 s.
        /// </summary>
        public int CmdMuteOFF(byte address)
        {
            lock (thisLock) { in_buffer.Clear(); flag_rcv_ack.Reset(); }


            int tx_length = 9;
            byte[] bytes = new byte[tx_length];
            byte chksm = (byte)(7 + address + (int)COMMRTN.OPCODE_SND_MUTEOFF);
            bytes[0] = COD_START;
            bytes[1] = 0x07;
            bytes[2] = address;
            bytes[3] = (byte)COMMRTN.OPCODE_SND_MUTEOFF;
            bytes[4] = 0x00;
            bytes[5] = 0x00;
            bytes[6] = 0x00;
            bytes[7] = chksm;
            bytes[8] = COD_STOP;

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_ack.WaitOne(5000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Check reply
            lock (thisLock) message.Clear();
                return 0;
        }
        /// <summary>
        /// Broadcast command 15. It returns 1 when the box count in the reply differs from
        /// dsp_settings.Count; in that case message is not cleared.
        /// </summary>
        public int CmdReset()
        {
            // Send Factory Reset
            lock (thisLock) { in_buffer.Clear(); flag_rcv_reset.Reset(); }

            int tx_length = 10;
            byte[] bytes = new byte[tx_length];
            bytes[0] = COD_START;
            bytes[1] = 0x08;    // (LEN(4) + LEN(4)<<4)
            bytes[2] = 0x01;    // broadcast packet
            bytes[3] = (byte)COMMRTN.OPCODE_SND_RESET;    // command 15
            bytes[4] = 0x00;    // checksum1
            bytes[5] = 0x00;    // checksum2
            bytes[6] = 0x00;    // checksam3
            bytes[7] = 0x00;    // checksum4
            // 8 + 1 + 15 + 0 = 24 = 0x18.
            bytes[8] = 0x18;    // bytes[1]+bytes[2]+...-85    
            bytes[9] = COD_STOP;    // Stop mark

            // send stuff
            sport.Write(bytes, 0, tx_length);

            // Wait for reply
            if (!flag_rcv_reset.WaitOne(5000))
            {
                lock (thisLock) in_buffer.Clear();
                return -1;
            }

            // Process message
            lock (thisLock)
            {
                if (message[4] != dsp_settings.Count)
                {
                    return 1;
                }
                else
                {
                    message.Clear();
                    return 0;
                }
            }
        }
        /// <summary>
        /// Splits a delay into whole units plus a count of eighths, rounding the fraction to the
        /// nearest eighth. For example, 2.3 gives 2 and 2 (0.3 lies between 0.1875 and 0.3125), and
        /// 2.97 gives 3 and 0.
        /// </summary>
        public void DelayCalc(float dec_delay, ref int int_delay, ref int smp_delay)
        {
            int i;
            float r = 0.125f; // sample period, 1/8 ms
            
            // calculate integer part
            int_delay = Convert.ToInt32(Math.Floor(dec_delay));
            dec_delay -= int_delay;
            smp_delay = 0;
            for (i = 0; i < 8; i++)
            {
                // Step i matches fractions from (2i+1)/16 up to, but not including, (2i+3)/16. A
                // fraction below 1/16 leaves smp_delay at 0.
                if (dec_delay >= i / 8.0 + r/2.0 && dec_delay < i / 8.0 + r*3 / 2.0)
                    smp_delay = i + 1;
            }
            // A fraction of 15/16 or more rounds up to a full unit, so it carries into int_delay.
            if (smp_delay == 8)
            {
                smp_delay = 0;
                int_delay = int_delay + 1;
            }
        }
    }
}
