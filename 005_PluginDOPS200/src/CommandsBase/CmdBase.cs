/*
 * Base for request/reply commands that run as step machines over a com module. runCommand polls
 * the virtual run method every 5 ms until currStep reaches Ready or the configured timeout passes,
 * and marks the result TIMEOUT if time runs out first. createIntroCommand builds a 14-byte request
 * with a CRC-16 and records the command id, which checkCrc later uses to pick the CRC variant for
 * replies. checkCrc and receiveStandardResponse write failures into the result object that
 * runCommand stores, so they are meant to be called from steps inside runCommand. Static helpers
 * read little-endian fields from received telegrams and throw when an offset falls outside the
 * buffer.
 */
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace Plugin_DOPS_300.CommandsBase
{
    public class CmdBase
    {
        public const byte CRC_LENGTH = 2;
        
        /// <summary>
        /// Raised by runStep_Error; when no handler is attached, raising it does nothing.
        /// </summary>
        public event JalsaLia.Events.ConfigEventHandler NewComandEvent;
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set only by runCommand; until then it is null, which runStep_Init checks but checkCrc
        /// and receiveStandardResponse do not.
        /// </summary>
        private ResultBase data = null;
        private DateTime startTime;
        private TimeSpan timeOut;

        /// <summary>
        /// Subclasses move through steps either by assigning a state or with ++, which depends on
        /// the declaration order of StateMachine.
        /// </summary>
        protected StateMachine currStep;
        protected JalsaLia.Com.IComModule comPort;
        protected JalsaLia.M6Comands commandId;

        #region Con. and Dest.
        /// <summary>
        /// Constructor
        /// </summary>
        public CmdBase(JalsaLia.Com.IComModule com, int maxTimeInMillis)
        {
            // Milliseconds may exceed 999; 2500 gives a timeout of 2.5 seconds.
            timeOut = new TimeSpan(0,0,0,0, maxTimeInMillis);
            comPort = com;
            // Drops bytes already waiting on the port so an earlier reply is not taken as the
            // answer to this command.
            comPort.CleanReceiveBuffer();
        }
        #endregion


        #region Main Loop
        protected void runCommand(ResultBase dataMember)
        {
            startTime = DateTime.Now;
            DateTime nowTime;
            TimeSpan elapsedTimeInMillis;

            nowTime = DateTime.Now;
            elapsedTimeInMillis = nowTime - startTime;

            this.data = dataMember;
            // With a zero or negative timeout the loop never runs and no result is set; it also
            // returns at once if the step is already Ready.
            while ( elapsedTimeInMillis < timeOut && currStep != StateMachine.STATE_Ready )
            {
                try
                {
                    run();
                }
                catch (Exception ex)
                {
                    // The exception is logged and the step stays as it was, so the same step is
                    // retried on the next pass until the timeout.
                    Log.Error("CmdBase: Exception in Run function: " + ex.StackTrace);
                }
                finally
                {
                    // Paces polling; with a 1000 ms timeout the loop runs at most about 200
                    // passes.
                    System.Threading.Thread.Sleep(5);
                    nowTime = DateTime.Now;
                    elapsedTimeInMillis = nowTime - startTime;
                    // TIMEOUT is written only when time has run out and the step has not reached
                    // Ready, so results set by earlier steps are replaced in that case.
                    if (elapsedTimeInMillis >= timeOut && currStep != StateMachine.STATE_Ready)
                    {
                        dataMember.setCmdResult(CmdResult.TIMEOUT);
                    }
                }
            }

            nowTime = DateTime.Now;
            elapsedTimeInMillis = nowTime - startTime;
        }
        #endregion


        /// <summary>
        /// Empty by default; a subclass that does not override it makes runCommand wait for the
        /// full timeout.
        /// </summary>
        protected virtual void run()
        {
        }

        protected virtual void runStep_Init()
        {
            // A missing port is recorded as COM_NOT_INIT in the result object, if one is attached.
            if ( comPort == null )
            {
                if (data != null)
                    data.setCmdResult(CmdResult.COM_NOT_INIT);
                currStep = StateMachine.STATE_Error;
            }
            currStep = StateMachine.STATE_Step_1;
        }

        /// <summary>
        /// Setting Ready stops runCommand; the result code keeps whatever the failing step stored,
        /// and listeners are told the result is ready.
        /// </summary>
        protected virtual void runStep_Error()
        {
            currStep = StateMachine.STATE_Ready;
            OnNewCommandEvent(new JalsaLia.Events.ConfigEventArgs(JalsaLia.C6Events.eEvResultReady, @"ERROR in Command"));
        }

        protected virtual void OnNewCommandEvent(JalsaLia.Events.ConfigEventArgs e)
        {
            if (NewComandEvent != null) NewComandEvent(this, e);
        }

        #region Standard
        /// <summary>
        /// Frame layout: byte 1 is the command id, byte 8 the low byte of telegramLength (300
        /// becomes 44), byte 10 the module type, bytes 12 and 13 the CRC; all other bytes are 0.
        /// </summary>
        public byte[] createIntroCommand( JalsaLia.M6Comands cmdId, int telegramLength, JalsaLia.M6Modules moduleType )
        {
            commandId = cmdId;

            byte[] dataTransfer = new byte[14];

            dataTransfer[0] = 0;
            dataTransfer[1] = (byte)commandId;
            dataTransfer[2] = 0;
            dataTransfer[3] = 0;
            dataTransfer[4] = 0;
            dataTransfer[5] = 0;
            dataTransfer[6] = 0;
            dataTransfer[7] = 0;
            dataTransfer[8] = (byte)telegramLength;
            dataTransfer[9] = 0;
            dataTransfer[10] = (byte)moduleType;
            dataTransfer[11] = 0;     //first byte ist always 0;
            dataTransfer[12] = 0;
            dataTransfer[13] = 0;

            // The CRC covers bytes 0 to 11, leaving out the two CRC bytes.
            UInt16 crc = calcCrc16(dataTransfer, (short)(dataTransfer.Length - 2));

            // For the loader command only the high byte of the CRC is sent: 0x1234 becomes 0x0012,
            // so byte 12 is 0x12 and byte 13 is 0.
            if ( commandId == JalsaLia.M6Comands.LoaderCommand )   // Loadersoftware DOPS 1xx
                crc = (UInt16 )(crc >> 8);

            // The CRC is stored low byte first, matching how getUshort reads it back.
            dataTransfer[12] = (byte)(0xff & crc);
            dataTransfer[13] = (byte)((0xff00 & crc) >> 8);

            return dataTransfer;
        }

        /// <summary>
        /// Reads the same 10-byte reply layout as CmdAuthend; a null read does nothing, so the
        /// calling step can simply be run again.
        /// </summary>
        public void receiveStandardResponse(StandardResponse resp)
        {
            byte[] rxBuffer = comPort.ReadData(10);

            if (rxBuffer != null)
            {
                // checkCrc has already stored CRC_ERROR and STATE_Error; runCommand catches and
                // logs the exception.
                if (!checkCrc(rxBuffer))
                    throw new Plugin_DOPS_300.Exceptions.CRCException();
                
                resp.ucAddress = getByte(rxBuffer, 0);
                resp.ucCommand = getByte(rxBuffer, 1);
                resp.uiErrorCode = getUshort(rxBuffer, 2);
                resp.uiLength = getUshort(rxBuffer, 4);
                resp.uiModuleType = getUshort(rxBuffer, 6);
                resp.uiCRC = getUshort(rxBuffer, 8);

                resp.setCmdResult(CmdResult.OK);
                // Error code 0xAA is treated as success; any other value is stored as DOPS_ERROR
                // with the code in the runCommand result object, not in resp.
                if (resp.uiErrorCode != 0xAA)
                {
                    data.setCmdResult(CmdResult.DOPS_ERROR, resp.uiErrorCode);
                    currStep = StateMachine.STATE_Error;
                }
                currStep++;
            }
        }

        /// <summary>
        /// Computes the CRC over all but the last two bytes and compares it with those two bytes
        /// read little-endian; arrays shorter than two bytes make getUshort throw.
        /// </summary>
        public bool checkCrc(byte[] rcvData)
        {
            int size = rcvData.Length;
            UInt16 calcCRC = 0;
            UInt16 recCRC = 0;
            // Loader replies carry only the high byte of the CRC, so the computed value is reduced
            // the same way as in createIntroCommand.
            if (commandId == JalsaLia.M6Comands.LoaderCommand)     // Loadersoftware DOPS 1xx
            {
                UInt16 cc = calcCrc16(rcvData, (short)( size-2) );
                calcCRC = (UInt16)(cc >> 8);
            }
            else
            {
                UInt16 lll = calcCrc16(rcvData, (short)( size - 2) );
                calcCRC = (UInt16 )lll;
            }

            recCRC = (UInt16)getUshort(rcvData, (short)(size - 2));

            if (calcCRC != recCRC)
            {
                data.setCmdResult(CmdResult.CRC_ERROR);
                currStep = StateMachine.STATE_Error;
                return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// CRC-16 with polynomial 0x1021, start value 0xFFFF, most significant bit first and no
        /// final XOR, over the first iSize bytes; iSize of 0 or less returns 0xFFFF, and iSize
        /// larger than the array throws.
        /// </summary>
        public static UInt16 calcCrc16(byte[] data, short iSize)
        {
            UInt16 polynomial = (ushort)0x1021;
            UInt16 initialValue = (ushort)0xFFFF;
            UInt16 res = (ushort)0;
            res = initialValue;

            for (Int32 i = 0; i < iSize; ++i)
            {
                // Each byte enters the top half of the register before its eight shift steps.
                res ^= (UInt16)(data[i] << 8);
                for (Int32 j = 0; j < 8; ++j)
                {
                    if ((res & 0x8000) != 0)
                    {
                        res = (UInt16)((res << 1) ^ polynomial);
                    }
                    else
                    {
                        res <<= 1;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits followed by a space: {0x0A, 0xFF} gives "0A
        /// FF " with a trailing space.
        /// </summary>
        public static string ByteToHex(byte[] comByte)
        {
            //create a new StringBuilder object
            StringBuilder builder = new StringBuilder(comByte.Length * 3);
            //loop through each byte in the array
            foreach (byte data in comByte)
                builder.Append(Convert.ToString(data, 16).PadLeft(2, '0').PadRight(3, ' '));
            //return the converted value
            return builder.ToString().ToUpper();
        }

        #region Convert methods for received telegramm
        /// <summary>
        /// Requires position + count &lt; length, so the range must end before the last byte; bytes
        /// below 32 become spaces and the others map straight to char codes.
        /// </summary>
        public static string getStringFromASCII(byte[] tele, int position, int count)
        {
            int length = tele.Length;
            if (position < 0 || position >= length || position + count >= length)
            {
                throw new System.Exception("Position in telegram not available!");
            }

            StringBuilder sb = new StringBuilder(count);
            for (int i = position; i < position + count; i++)
            {
                byte b = tele[i];
                if (b < 32) // Non printable
                    b = 32;
                sb.Append((char)b);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Little-endian read: bytes 0x34,0x12 give 0x1234; the XOR acts as OR since the two bytes
        /// do not overlap, and 0xFFFF becomes -1.
        /// </summary>
        public static short getShort(byte[] tele, int position)
        {
            int length = tele.Length;
            if (position < 0 || position >= length || position + 1 >= length)
            {
                throw new System.Exception("Position in telegram not available!");
            }
            UInt16 val = (UInt16)(tele[position] ^ (tele[position + 1] << 8));
            return unchecked((short)val);
        }
        /// <summary>
        /// Same little-endian read as getShort; the last valid position is length - 2.
        /// </summary>
        public static UInt16 getUshort(byte[] tele, int position)
        {
            int length = tele.Length;
            if (position < 0 || position >= length || position + 1 >= length)
            {
                throw new System.Exception("Position in telegram not available!");
            }
            UInt16 val = (UInt16)(tele[position] ^ (tele[position + 1] << 8));
            return Convert.ToUInt16(val);
        }
        public static byte getByte(byte[] tele, int position)
        {
            int length = tele.Length;
            if (position < 0 || position >= length)
            {
                throw new System.Exception("Position in telegram not available!");
            }
            return tele[position];
        }
        /// <summary>
        /// Same little-endian read and bounds check as getShort, returning the signed value.
        /// </summary>
        public static Int16 getInt16(byte[] tele, int position)
        {
            int length = tele.Length;
            if (position < 0 || position >= length || position + 1 >= length)
            {
                throw new System.Exception("Position in telegram not available!");
            }
            Int16 val = (Int16)(tele[position] ^ (tele[position + 1] << 8));
            return Convert.ToInt16(val);
        }
        #endregion

    }
}
