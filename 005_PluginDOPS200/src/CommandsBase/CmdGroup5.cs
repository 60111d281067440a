/*
 * Runs a five-step serial exchange driven by CurrStep through run(). Step 1 sends an intro command
 * for askForModuleType. Step 2 waits for the module to answer. Step 3 sends the configuration
 * packet with its CRC in the last two bytes. Step 4 waits for an acknowledgement. Step 5 reads the
 * reply, checks its CRC and parses it into saveDataResponse. A single step counter, reset only in
 * step 1, bounds steps 2, 4 and 5 together, and once it passes 50 the exchange restarts at step 1.
 */
using System;
using System.Reflection;
using System.IO.Ports;
using log4net;
using JalsaLia;
using JalsaLia.Com;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.CommandsBase;

namespace Plugin_DOPS_300.CommandsBase
{
  public class CmdGroup5<E, T> : CmdBaseGeneric<E> where E : Data_3_0
                                               where T : Data_3_0
  {
    T saveDataResponse;
    internal T SaveDataResponse {
      get { return saveDataResponse; }
      set { saveDataResponse = value; }
    }

    M6Modules askForModuleType = M6Modules.Message;

    public CmdGroup5(IComModule com, int maxTimeInMillis, int telegramLength, M6Comands cmdId, M6Modules moduleType)
      : base(com, maxTimeInMillis, telegramLength, cmdId, moduleType)
    { 
    }

    protected override void run()
    {
      switch (CurrStep)
      {
        case (StateMachine.STATE_Init):
          runStep_Init();
          break;

        case (StateMachine.STATE_Step_1):
          runStep_1();
          break;

        case (StateMachine.STATE_Step_2):
          runStep_2();
          break;

        case (StateMachine.STATE_Step_3):
          runStep_3();
          break;

        case (StateMachine.STATE_Step_4):
          runStep_4();
          break;

        case (StateMachine.STATE_Step_5):
          runStep_5();
          break;

        default:
        case (StateMachine.STATE_Error):
          runStep_Error();
          break;
      }
    }

    void runStep_1()
    {
      byte[] command = createIntroCommand(askForModuleType);

      string sendBuffer = ByteToHex(command);
      // Under MMS_V12 the intro goes out with Mark parity and the data packet with Space parity,
      // MMS_V11 uses None for both, and any other protocol leaves the port's parity as it was.
      switch (comPort.ProtokollType)
      {
        case (ProtokollTypeEnum.MMS_V11):
          comPort.Parity = System.IO.Ports.Parity.None;
          break;

        case (ProtokollTypeEnum.MMS_V12):
          comPort.Parity = System.IO.Ports.Parity.Mark;
          break;

        default:
          break;
      }
      comPort.WriteData(sendBuffer);

      currStepCounter = 0;
      CurrStep++;
    }

    void runStep_2()
    {
      receiveModuleResponse();

      currStepCounter++;
      if (currStepCounter > 50)
      {
        CurrStep = StateMachine.STATE_Step_1;
      }
    }

    void runStep_3()
    {
      byte[] buffer = new byte[this.moduleData.GetLength()];
      if (buffer != null)
      {
        buffer = ((Packet_2_0)this.moduleData).getBytes();

        // The CRC covers every byte except the last two, which are then overwritten with it.
        UInt16 crc = CmdBase.calcCrc16(buffer, (Int16)(buffer.Length - 2));
        if (CommandId == M6Comands.SetEurabisLcd)
        {
          // For SetEurabisLcd only the high byte survives: 0x1234 becomes 0x0012, so the bytes
          // sent are 0x12 then 0x00.
          crc >>= 8;
        }

        if (CreateCheckSumErrorInDATA == true)
        {
          // Flipping the lowest bit, for example 0x1234 to 0x1235, makes the packet carry a wrong
          // checksum when CreateCheckSumErrorInDATA is set.
          crc = (UInt16)(crc ^ 0x0001);
        }

        // The CRC is stored low byte first.
        buffer[buffer.Length - 2] = (byte)(0xFF & crc);
        buffer[buffer.Length - 1] = (byte)((0xFF00 & crc) >> 8);

        string sendBuffer = ByteToHex(buffer);
        switch (comPort.ProtokollType)
        {
          case (ProtokollTypeEnum.MMS_V11):
            comPort.Parity = System.IO.Ports.Parity.None;
            break;

          case (ProtokollTypeEnum.MMS_V12):
            comPort.Parity = System.IO.Ports.Parity.Space;
            break;

          default:
            break;
        }
        comPort.WriteData(sendBuffer);

        // A fresh response object is created, so step 4 does not see the result of an earlier
        // pass.
        moduleResponse = new MMS6370ModuleResponse();
        CurrStep++;
      }
    }

    void runStep_4()
    {
      moduleResponse = receiveModuleResponse();

      // Step 5 is reached only when CmdResult is 0x00 and M6ErrorCode is 0xAA at the same time.
      if (moduleResponse.CmdResult == 0x00 && moduleResponse.M6ErrorCode == 0xAA)
      {
        CurrStep = StateMachine.STATE_Step_5;
      }

      // The counter still rises on the pass that succeeded, so if it crosses 50 then, Step_1
      // overrides the Step_5 just chosen.
      currStepCounter++;
      if (currStepCounter > 50)
      {
        CurrStep = StateMachine.STATE_Step_1;
      }
    }

    void runStep_5()
    {
      // Two bytes more than the data length are read, and checkCrc must accept them before
      // anything is parsed.
      byte[] buffer = comPort.ReadData(saveDataResponse.GetLength() + 2);
      if (buffer != null)
      {
        if (checkCrc(buffer) == false)
        {
          // A CRC mismatch ends the command with an exception instead of a retry.
          throw new Exception("CRC Error in command: " + CommandId + "!");
        }

        this.saveDataResponse.ParseBytes(buffer);
        saveDataResponse.CmdResult = 0x00;
        // The check below also runs after Ready is set, so a count above 50 restarts the exchange
        // at Step_1.
        CurrStep = StateMachine.STATE_Ready;
      }

      currStepCounter++;
      if (currStepCounter > 50)
      {
        CurrStep = StateMachine.STATE_Step_1;
      }
    }

    /// <summary>
    /// Returns the result of the function
    /// </summary>
    public MMS6370ModuleResponse getResult(E configToSend, T configResponse)
    {
      Log.Debug(CommandId.ToString() + " STARTED");

      this.moduleData = configToSend;
      this.saveDataResponse = configResponse;

      // Until this copy, askForModuleType holds its default of Message.
      this.askForModuleType = ModuleType;

      runCommand(moduleData);

      Log.Debug(CommandId.ToString() + " EXIT");

      // The step-4 acknowledgement is returned, while the parsed reply is written into the
      // configResponse object the caller passed in.
      return moduleResponse;
    }

    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static readonly ILog LogTele = LogManager.GetLogger("DOPS-TEST"); 
  }
}
