/*
 * Builds request frames for a register-style serial protocol, sends them over a SerialPort and
 * checks the replies. Each named builder fixes a peripheral, a 16-bit index, a sub-index and a
 * data length, then hands them to BuildGetRequest or BuildSetRequest. These lay out either a short
 * sessionless frame or a longer frame that carries the shared static SessionId and a trailing byte
 * sum. Each frame also records how many reply bytes to expect; manageGetRequest and
 * manageSetRequest drain the port, write the frame through SendRequest and read that many bytes
 * within timeOutms. DecodeAck then compares the reply with its request and must get the same
 * useSession value the request was built with, while WaitSessionTrame waits for an incoming
 * session frame without sending anything.
 */
using System;
using System.IO.Ports;

namespace braroRia.norbeLor
{
    /// <summary>
    /// Every member is static, so the session counter, the timeout and the error statistics are
    /// shared by all callers in the process.
    /// </summary>
    public class ezRequestBuilder
    {
        /// <summary>
        /// Wall-clock limit in milliseconds for manageSetRequest, manageGetRequest and
        /// WaitSessionTrame, counted from when each starts waiting. Those loops poll BytesToRead
        /// and compare elapsed time against this value rather than relying on the port's own read
        /// timeout.
        /// </summary>
        public static double timeOutms = 100;
        /// <summary>
        /// Only the session-mode builders use it: each writes the current value into frame byte 3
        /// and then increments it, so consecutive session frames carry 0, 1, 2 and so on, wrapping
        /// from 255 to 0 under default unchecked arithmetic. DecodeAck expects the reply to echo
        /// the value stored in the request.
        /// </summary>
        public static byte SessionId = 0; // actualSessionId for R/W;

        /// <summary>
        /// Incremented by manageGetRequest whenever not a single reply byte arrives before
        /// timeOutms; nothing in this class resets it.
        /// </summary>
        public static int ErreurTimeOut = 0;
        /// <summary>
        /// Set by manageGetRequest to the milliseconds between the start of waiting and the last
        /// received byte, but only when exactly 4 bytes were read; otherwise it keeps its previous
        /// value.
        /// </summary>
        public static double MsRespTOut = 0;

        /// <summary>
        /// Reads index 8, sub-index 4, two bytes, from e_CmdMSP. Without a session the frame is aa
        /// 07, the get type byte, 05, the peripheral byte, 00 08 04 02, and six reply bytes are
        /// expected (2 + 4); with a session the frame is 17 bytes and eleven reply bytes are
        /// expected (2 + 9).
        /// </summary>
        public static ezRequestTrame BuildGetFrontRpm( Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                4,
                2,
                useSession
                );
        }
        /// <summary>
        /// Writes the register the getter above reads. data must hold at least 2 bytes because
        /// BuildSetRequest copies exactly dataLength bytes from it, and extra bytes are ignored; a
        /// sessionless write frame here is 11 bytes and expects a 4-byte acknowledgement.
        /// </summary>
        public static ezRequestTrame BuildSetFrontRpm(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                4,
                2,
                data,
                useSession
                );
        }
        /// <summary>
        /// Sub-index 5 of index 8, next to the front value at sub-index 4, also 2 bytes.
        /// </summary>
        public static ezRequestTrame BuildGetReverseRpm(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                5,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetReverseRpm(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                5,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// One-byte register at index 8, sub-index 10, so the setter sends a single payload byte.
        /// </summary>
        public static ezRequestTrame BuildGetAcceleration(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                10,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetAcceleration(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                10,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// Two bytes at index 8, sub-index 7.
        /// </summary>
        public static ezRequestTrame BuildGetSleepTimer(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                7,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetSleepTimer(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                7,
                2,
                data,
                useSession
                );
        }
        
        /// <summary>
        /// Two bytes at index 8, sub-index 6.
        /// </summary>
        public static ezRequestTrame BuildGetTimerNoFonc(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                6,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetTimerNoFonc(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                6,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// Two bytes at index 8, sub-index 8.
        /// </summary>
        public static ezRequestTrame BuildGetVminUtilBox(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                8,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetVminUtilBox(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                8,
                2,
                data,
                useSession
                );
        }
        
        /// <summary>
        /// Index 5 holds the box and wheel settings; this one is sub-index 3, 2 bytes.
        /// </summary>
        public static ezRequestTrame BuildGetNbMinPeriphStart(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                3,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetNbMinPeriphStart(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                3,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// Sub-index 0 of index 5, a single byte.
        /// </summary>
        public static ezRequestTrame BuildGetBoxCanalRF(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                0,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetBoxCanalRF(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                0,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// Wheel settings follow a fixed layout within index 5: wheel n uses DeviceType at 95 + 5n,
        /// StartConnected at 96 + 5n and MacAdr at 98 + 5n, so wheel 1 uses 100, 101 and 103 and
        /// wheel 4 uses 115, 116 and 118. Deceleration, Reference and Diameter instead step by one
        /// per wheel from 150, 158 and 166.
        /// </summary>
        public static ezRequestTrame BuildGetWheel1StartConnected(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                101,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel1StartConnected(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                101,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel1DeviceType(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                100,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel1DeviceType(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                100,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// The MAC-address registers are 8 bytes long, so without a session the reply is 12 bytes
        /// (8 + 4) and with a session 17 bytes (8 + 9).
        /// </summary>
        public static ezRequestTrame BuildGetWheel1MacAdr(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                103,
                8,
                useSession
                );
        }
        /// <summary>
        /// data needs at least 8 bytes; the sessionless frame is 17 bytes with length byte 15, and
        /// the session frame is 25 bytes with byte 1 set to 23.
        /// </summary>
        public static ezRequestTrame BuildSetWheel1MacAdr(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                103,
                8,
                data,
                useSession
                );
        }

        /// <summary>
        /// One byte at sub-index 150 + (wheel - 1).
        /// </summary>
        public static ezRequestTrame BuildGetWheel1Deceleration(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                150,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel1Deceleration(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                150,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// Two bytes at sub-index 158 + (wheel - 1).
        /// </summary>
        public static ezRequestTrame BuildGetWheel1Reference(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                158,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel1Reference(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                158,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// Two bytes at sub-index 166 + (wheel - 1).
        /// </summary>
        public static ezRequestTrame BuildGetWheel1Diameter(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                166,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel1Diameter(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                166,
                2,
                data,
                useSession
                );
        }


        /// <summary>
        /// Wheel 2 repeats the wheel 1 layout, shifted by 5 sub-indices for the first three
        /// registers and by 1 for the last three.
        /// </summary>
        public static ezRequestTrame BuildGetWheel2StartConnected(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                106,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel2StartConnected(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                106,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel2DeviceType(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                105,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel2DeviceType(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                105,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel2MacAdr(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                108,
                8,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel2MacAdr(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                108,
                8,
                data,
                useSession
                );
        }


        public static ezRequestTrame BuildGetWheel2Deceleration(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                151,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel2Deceleration(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                151,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel2Reference(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                159,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel2Reference(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                159,
                2,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel2Diameter(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                167,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel2Diameter(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                167,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// Wheel 3 uses sub-indices 110, 111 and 113, then 152, 160 and 168.
        /// </summary>
        public static ezRequestTrame BuildGetWheel3StartConnected(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                111,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel3StartConnected(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                111,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel3DeviceType(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                110,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel3DeviceType(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                110,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel3MacAdr(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                113,
                8,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel3MacAdr(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                113,
                8,
                data,
                useSession
                );
        }


        public static ezRequestTrame BuildGetWheel3Deceleration(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                152,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel3Deceleration(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                152,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel3Reference(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                160,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel3Reference(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                160,
                2,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel3Diameter(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                168,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel3Diameter(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                168,
                2,
                data,
                useSession
                );
        }


        /// <summary>
        /// Wheel 4 uses sub-indices 115, 116 and 118, then 153, 161 and 169.
        /// </summary>
        public static ezRequestTrame BuildGetWheel4StartConnected(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                116,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel4StartConnected(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                116,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel4DeviceType(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                115,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel4DeviceType(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                115,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel4MacAdr(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                118,
                8,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel4MacAdr(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                118,
                8,
                data,
                useSession
                );
        }


        public static ezRequestTrame BuildGetWheel4Deceleration(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                153,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel4Deceleration(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                153,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel4Reference(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                161,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel4Reference(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                161,
                2,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetWheel4Diameter(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                169,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetWheel4Diameter(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                169,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// Index 8, sub-indices 0 to 3, are single-byte registers read and written through these
        /// four pairs.
        /// </summary>
        public static ezRequestTrame BuildGetGpio2BP(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                0,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetGpio2BP(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                0,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetGpio2BPType(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                1,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetGpio2BPType(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                1,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetGpio2BPLevelPos(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                2,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetGpio2BPLevelPos(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                2,
                1,
                data,
                useSession
                );
        }

        public static ezRequestTrame BuildGetZeroStart(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                3,
                1,
                useSession
                );
        }
        public static ezRequestTrame BuildSetZeroStart(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                8,
                3,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// Writes to the same index 255, sub-index 1 as the flash helpers below, but always to
        /// e_CmdMSP and with a command byte chosen by the caller; only data[0] is sent.
        /// </summary>
        public static ezRequestTrame BuildSetCmdFlash(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                255,
                1,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// Sub-index 5 of index 5, 8 bytes, the same size as the wheel MAC registers.
        /// </summary>
        public static ezRequestTrame BuildGetBoxMacAdr(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                5,
                8,
                useSession
                );
        }
        public static ezRequestTrame BuildSetBoxMacAdr(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                5,
                8,
                data,
                useSession
                );
        }

        /// <summary>
        /// Two bytes at index 5, sub-index 2.
        /// </summary>
        public static ezRequestTrame BuildGetNbWheels(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                2,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildSetNbWheels(byte[] data, Boolean useSession = false)
        {
            return BuildSetRequest(ezDicoPeriph.e_CmdMSP,
                5,
                2,
                2,
                data,
                useSession
                );
        }

        /// <summary>
        /// The flash commands share index 255 and sub-index 1. The single data byte is the
        /// ezFlashCmd that selects the action.
        /// </summary>
        public static ezRequestTrame BuildSaveUserFlash(ezDicoPeriph periph, Boolean useSession = false)
        {
            // The one-element array matches the dataLength of 1 passed below, so BuildSetRequest
            // copies exactly this command byte. Unlike BuildSetCmdFlash, the target peripheral
            // comes from the caller.
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_SaveUserParam };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }
        public static ezRequestTrame BuildSaveDefaultFlash(ezDicoPeriph periph, Boolean useSession = false)
        {
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_SaveDefaultParam };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }
        /// <summary>
        /// Same frame as the other flash helpers, with e_RestoreUserParam as the payload byte.
        /// </summary>
        public static ezRequestTrame BuilRestoreUserFlash(ezDicoPeriph periph, Boolean useSession = false)
        {
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_RestoreUserParam };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }
        public static ezRequestTrame BuildRestoreDefaultFlash(ezDicoPeriph periph, Boolean useSession = false)
        {
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_RestoreDefaultParam };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }
        public static ezRequestTrame BuildEraseUserFlash(ezDicoPeriph periph, Boolean useSession = false)
        {
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_EraseUserParam };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }
        public static ezRequestTrame BuildEraseDefaultFlash(ezDicoPeriph periph, Boolean useSession = false)
        {
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_EraseDefaultParam };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }
        /// <summary>
        /// Uses the flash command register to request a reboot; the payload byte is e_RebootMsp.
        /// </summary>
        public static ezRequestTrame BuildRebootCmd(ezDicoPeriph periph, Boolean useSession = false)
        {
            byte[] data = new byte[1] { (byte)ezFlashCmd.e_RebootMsp };
            return BuildSetRequest(periph,
                255,
                1,
                1,
                data,
                useSession
                );
        }

        /// <summary>
        /// The helpers from here on only read, and they target e_RoueMSP or e_RoueSTM rather than
        /// e_CmdMSP; this class has no matching setters for them. This one reads index 6, sub-index
        /// 6, one byte.
        /// </summary>
        public static ezRequestTrame BuildGetEtatChargeBatterie(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_RoueMSP,
                6,
                6,
                1,
                useSession
                );
        }

        /// <summary>
        /// Index 1, sub-index 10, 2 bytes; with a session the reply must be 11 bytes long.
        /// </summary>
        public static ezRequestTrame BuildGetTensionBatterie(Boolean useSession=false)
        {
            return BuildGetRequest(ezDicoPeriph.e_RoueMSP,
                1,
                10,
                2,
                useSession
                );
        }
        public static ezRequestTrame BuildGetCourantInstant(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_RoueMSP,
                1,
                4,
                2,
                useSession
                );
        }
        /// <summary>
        /// Read from e_RoueSTM at index 2, sub-index 1, 2 bytes.
        /// </summary>
        public static ezRequestTrame BuildGetVitesse(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_RoueSTM,
             2,
              1,
              2,
              useSession
                );
        }
        /// <summary>
        /// Read from e_RoueSTM at index 1, sub-index 5, 2 bytes.
        /// </summary>
        public static ezRequestTrame BuildGetTemperatureMoteur(Boolean useSession = false)
        {
            return BuildGetRequest(ezDicoPeriph.e_RoueSTM,
                1,
                5,
                2,
                useSession
                );
        }

        /// <summary>
        /// Lays out a read frame. The nine common bytes are written first; in session mode bytes 1
        /// to 8 are then rewritten, and the same fields move up by 7 positions behind a session
        /// header. dataLength is the number of bytes asked for, and it decides how long a reply
        /// manageGetRequest waits for.
        /// </summary>
        public static ezRequestTrame BuildGetRequest(ezDicoPeriph idxPeriph, short idx, byte ssIdx, byte dataLength, Boolean useSession = false)
        {
            ezRequestTrame req;
            // A session frame needs 17 bytes: 9 header bytes, the 7 addressing bytes and a
            // checksum byte.
            if (!useSession)
                req = new ezRequestTrame(9); // 9= length of GetRequest with no session
            else
                req = new ezRequestTrame(17);
            // Byte 1 holds the count of bytes after itself, so 0x07 covers bytes 2 to 8 of the
            // 9-byte frame.
            req.data[0] = 0xaa; req.data[1] = 0x07; req.data[2] = (byte)requestType.getReqType;
            req.data[3] = 0x05;
            req.data[4] = (byte)(idxPeriph);
            // idx is sent big-endian, high byte first, so 0x0102 becomes 01 then 02.
            req.data[5] = (byte)((idx & 0xff00) >> 8);
            req.data[6] = (byte)((idx & 0x00ff));
            req.data[7] = ssIdx;
            req.data[8] = dataLength;
            if (!useSession)
            {
                req.length = 9;
                // A sessionless reply carries 4 framing bytes plus the data, e.g. 6 bytes for a
                // 2-byte register; DecodeAck requires exactly this count.
                req.expectedResponseLength = (byte)(dataLength + 4);
            }
            else
            {
                // 15 is the count of bytes after byte 1 in the 17-byte session frame.
                req.data[1] = 0x0F;
                req.data[2] = 0x08;
                // Uses the current counter and then advances it, so building a session frame that
                // is never sent still uses up a number.
                req.data[3] = SessionId++; // Session Number
                req.data[4] = 0x00;
                // Constant here because a read frame carries no payload; BuildSetRequest adds the
                // payload length to the same field.
                req.data[5] = 0x0A; // Length of Next Message
                req.data[6] = 0x00;
                req.data[7] = 0x00;
                req.data[8] = 0x00;
                // The sessionless fields from byte 2 onward now start at byte 9.
                req.data[9] = (byte)requestType.getReqType;
                req.data[10] = 0x05;
                req.data[11] = (byte)(idxPeriph);
                req.data[12] = (byte)((idx & 0xff00) >> 8);
                req.data[13] = (byte)((idx & 0x00ff));
                req.data[14] = ssIdx;
                req.data[15] = dataLength;
                // The checksum is the 8-bit sum of bytes 2 to 15, wrapping past 255; it leaves out
                // the 0xaa header and the length byte. The slot is cleared first because the loop
                // adds into it.
                req.data[16] = 0x00;
                for (int i = 2; i <= 15; i++)
                {
                    req.data[16] += req.data[i];
                }
                req.length = 17;
                // A session reply adds 9 bytes around the data, e.g. 11 for a 2-byte register.
                req.expectedResponseLength = (byte)(dataLength + 9);
            }
            return req;
        }

        // Generic request builder :
        public static ezRequestTrame BuildSetRequest(ezDicoPeriph idxPeriph, short idx, byte ssIdx, byte dataLength, byte[] data, Boolean useSession = false)
        {
            ezRequestTrame req;
            // len is the sessionless length byte: the 7 fixed bytes after byte 1 plus the payload,
            // e.g. 9 for a 2-byte write. The byte arithmetic wraps to 0 if dataLength reaches 249.
            byte len = 7; len += dataLength;
            // Buffers are 9 + dataLength bytes without a session and 18 + dataLength with one;
            // req.length below decides how many of them are sent.
            if (!useSession)
                req = new ezRequestTrame(9 + dataLength); // 9= length of GetRequest with no session
            else
                req = new ezRequestTrame(18 + dataLength);
            req.data[0] = 0xaa; req.data[1] = len; req.data[2] = (byte)requestType.setReqType;
            req.data[3] = 0x05;
            req.data[4] = (byte)(idxPeriph);
            req.data[5] = (byte)((idx & 0xff00) >> 8);
            req.data[6] = (byte)((idx & 0x00ff));
            req.data[7] = ssIdx;
            req.data[8] = dataLength;
            int i;
            if (!useSession)
            {
                // Copies exactly dataLength bytes, so data must be at least that long or the
                // indexing throws IndexOutOfRangeException; with dataLength 0 the array is never
                // touched.
                for (i = 0; i < dataLength; i++)
                {
                    req.data[9 + i] = data[i];
                }
                req.length = (byte)(9 + dataLength);
                // A sessionless write is acknowledged with 4 bytes, whatever the payload size.
                req.expectedResponseLength = 4;
            }
            else
            {
                // For a 2-byte write, byte 1 becomes 17, byte 5 becomes 12, the checksum lands at
                // byte 18 and 19 bytes are sent.
                req.data[1] = (byte)(15 + dataLength);
                req.data[2] = 0x08;
                req.data[3] = SessionId++; // Session Number
                req.data[4] = 0x00;
                req.data[5] = (byte)(10 + dataLength); // Length of Next Message
                req.data[6] = 0x00;
                req.data[7] = 0x00;
                req.data[8] = 0x00;
                req.data[9] = (byte)requestType.setReqType;
                req.data[10] = 0x05;
                req.data[11] = (byte)(idxPeriph);
                req.data[12] = (byte)((idx & 0xff00) >> 8);
                req.data[13] = (byte)((idx & 0x00ff));
                req.data[14] = ssIdx;
                req.data[15] = dataLength;
                for (i = 0; i < dataLength; i++)
                {
                    req.data[16 + i] = data[i];
                }
                // The checksum slot is cleared before summing because the loop adds into it; the
                // sum covers bytes 2 up to the last payload byte.
                req.data[16 + dataLength] = 0x00;
                for (i = 2; i < (16 + dataLength); i++)
                {
                    req.data[16 + dataLength] += req.data[i];
                }
                // One less than the allocated 18 + dataLength, so SendRequest writes the frame up
                // to and including the checksum.
                req.length = (byte)(17 + dataLength);
                // A session acknowledgement is always 9 bytes, matching the set case in DecodeAck.
                req.expectedResponseLength = 9;
            }
            return req;
        }

        /// <summary>
        /// Builds the same layout as BuildSetRequest, but puts setLostReqType in the type byte, at
        /// byte 2 without a session or byte 9 with one. Only the expected reply length differs
        /// otherwise.
        /// </summary>
        public static ezRequestTrame BuildSetLostRequest(ezDicoPeriph idxPeriph, short idx, byte ssIdx, byte dataLength, byte[] data, Boolean useSession = false)
        {
            ezRequestTrame req;
            // Same length byte as BuildSetRequest: the 7 bytes after it, plus the payload.
            byte len = 7; len += dataLength;
            if (!useSession)
                req = new ezRequestTrame(9 + dataLength); // 9= length of GetRequest with no session
            else
                req = new ezRequestTrame(18 + dataLength);
            req.data[0] = 0xaa; req.data[1] = len; req.data[2] = (byte)requestType.setLostReqType;
            req.data[3] = 0x05;
            req.data[4] = (byte)(idxPeriph);
            req.data[5] = (byte)((idx & 0xff00) >> 8);
            req.data[6] = (byte)((idx & 0x00ff));
            req.data[7] = ssIdx;
            req.data[8] = dataLength;
            int i;
            if (!useSession)
            {
                for (i = 0; i < dataLength; i++)
                {
                    req.data[9 + i] = data[i];
                }
                req.length = (byte)(9 + dataLength);
                // Sessionless, manageSetRequest still waits for a 4-byte reply; DecodeAck's switch
                // handles only getReqType and setReqType.
                req.expectedResponseLength = 4;
            }
            else
            {
                req.data[1] = (byte)(15 + dataLength);
                req.data[2] = 0x08;
                req.data[3] = SessionId++; // Session Number
                req.data[4] = 0x00;
                req.data[5] = (byte)(10 + dataLength); // Length of Next Message
                req.data[6] = 0x00;
                req.data[7] = 0x00;
                req.data[8] = 0x00;
                req.data[9] = (byte)requestType.setLostReqType;
                req.data[10] = 0x05;
                req.data[11] = (byte)(idxPeriph);
                req.data[12] = (byte)((idx & 0xff00) >> 8);
                req.data[13] = (byte)((idx & 0x00ff));
                req.data[14] = ssIdx;
                req.data[15] = dataLength;
                for (i = 0; i < dataLength; i++)
                {
                    req.data[16 + i] = data[i];
                }
                req.data[16 + dataLength] = 0x00;
                for (i = 2; i < (16 + dataLength); i++)
                {
                    req.data[16 + dataLength] += req.data[i];
                }
                req.length = (byte)(17 + dataLength);
                // Zero tells manageSetRequest to skip reading any reply after sending.
                req.expectedResponseLength = 0;
            }
            return req;
        }

        /// <summary>
        /// Sends a write frame and collects up to ezReq.expectedResponseLength reply bytes. The
        /// port is opened if needed and closed again only if this method opened it. The returned
        /// frame's length is the number of bytes actually received, which DecodeAck compares with
        /// the expected count.
        /// </summary>
        public static ezRequestTrame manageSetRequest(SerialPort sp, ezRequestTrame ezReq)
        {
            // The buffer is one byte larger than the expected reply; the drain loop below also
            // uses element 0 as scratch space.
            ezRequestTrame myResp = new ezRequestTrame(ezReq.expectedResponseLength+1);
            bool state = false;
            if (!sp.IsOpen)
            {
                state = true;
                sp.Open();
            }
            // Vidange du buffer serie avant envoi :
            while (sp.BytesToRead != 0)
            {
                // Each stale byte is read into element 0 and overwritten later, so a late reply to
                // an earlier request is not taken as the start of this one.
                sp.Read(myResp.data, 0, 1);
            }
            // Send request :
            SendRequest(sp, ezReq);
            // When nothing is expected, as for a session frame from BuildSetLostRequest, the
            // method returns right after writing and leaves myResp.length as the constructor set
            // it.
            if (ezReq.expectedResponseLength != 0)
            {
                int i = 0;
                DateTime start = DateTime.Now;
                DateTime actual = DateTime.Now;
                TimeSpan elapsed = (actual - start);
                // Busy-polls without sleeping. The deadline counts from just after SendRequest, so
                // with timeOutms at 100 a 9-byte session acknowledgement must arrive completely
                // within 100 ms.
                while ((i < ezReq.expectedResponseLength) && (elapsed.TotalMilliseconds < timeOutms))
                {
                    if (sp.BytesToRead > 0)
                    {
                        // Reads one byte into the next slot, so i never passes the expected count
                        // and the buffer cannot overflow.
                        i = i + sp.Read(myResp.data, i, 1);
                    }
                    actual = DateTime.Now;
                    elapsed = (actual - start);
                }
                // After a timeout this is shorter than expected; no error is raised here.
                myResp.length = i;
            }
            if (state)
                sp.Close();
            return myResp;
        }

        /// <summary>
        /// Runs the same drain, send and collect sequence as manageSetRequest, but always waits for
        /// a reply, and the buffer is exactly expectedResponseLength bytes. It also updates the
        /// static ErreurTimeOut and MsRespTOut statistics.
        /// </summary>
        public static ezRequestTrame manageGetRequest(SerialPort sp, ezRequestTrame ezReq)
        {
            ezRequestTrame myResp = new ezRequestTrame(ezReq.expectedResponseLength);
            bool state = false;
            if (!sp.IsOpen)
            {
                state = true;
                sp.Open();
            }
            // Vidange du buffer serie avant envoi :
            while (sp.BytesToRead != 0)
            {
                sp.Read(myResp.data, 0, 1);
            }
            // Send request :
            SendRequest(sp, ezReq);
            int i = 0;
            DateTime start = DateTime.Now;
            // lastByte stays at the start time if nothing arrives.
            DateTime lastByte = DateTime.Now;
            DateTime actual = DateTime.Now;
            TimeSpan elapsed = (actual - start);
            while ((i < ezReq.expectedResponseLength) && (elapsed.TotalMilliseconds < timeOutms))
            {
                if (sp.BytesToRead > 0)
                {
                    i = i + sp.Read(myResp.data, i, 1);
                    lastByte = DateTime.Now;
                }
                actual = DateTime.Now;
                elapsed = (actual - start);
            }
            // Counts only total silence; a partial reply is left for DecodeAck to reject by its
            // length.
            if (i == 0)
                ErreurTimeOut++;
            // Records the response time only when exactly 4 bytes arrived, whether or not 4 was
            // the expected count.
            if (i==4)
                MsRespTOut = (lastByte - start).TotalMilliseconds;
            myResp.length = i;
            if (state)
                sp.Close();
            return myResp;
        }

        /// <summary>
        /// Writes req.length bytes from req.data. A null port or request returns silently. When
        /// called from the manage methods the port is already open, so it is left open here.
        /// </summary>
        public static void SendRequest(SerialPort sp, ezRequestTrame req)
        {
            if ( (sp == null) || (req == null) )
                return;
            bool state = false;
            if (!sp.IsOpen)
            {
                state = true;
                sp.Open();
            }
            // req.length, not the buffer size, bounds the write, so session set frames send one
            // byte less than their buffer holds.
            sp.Write(req.data, 0, req.length);
            if ( state )
                sp.Close();
        }

        /// <summary>
        /// Blocks until a whole frame arrives or timeOutms runs out. Returns null when the first
        /// byte is not 0xaa, when the length byte asks for more than 32 bytes in all, or on
        /// timeout. The port is closed again only if this method opened it.
        /// </summary>
        public static ezRequestTrame WaitSessionTrame(SerialPort sp, out byte SessionId)
        {
            ezRequestTrame req;
            bool state = false;
            if (!sp.IsOpen)
            {
                state = true;
                sp.Open();
            }
            // The out parameter hides the static SessionId field inside this method, so the static
            // counter is never changed here. It starts at 0, so a rejected frame reports 0.
            SessionId = 0;
            // Upper bound until the length byte has been read.
            int expectedLength = 32;
            req = new ezRequestTrame(expectedLength);
            int i = 0;
            DateTime start = DateTime.Now;
            DateTime lastByte = DateTime.Now;
            DateTime actual = DateTime.Now;
            TimeSpan elapsed = (actual - start);
            while ((i < expectedLength) && (elapsed.TotalMilliseconds < timeOutms))
            {
                // These checks run at the top of every pass while i is 1 or 2, so they see a byte
                // only after it has been read, and they run again with the same result while the
                // next byte is awaited.
                if (i == 1)
                {
                    if (req.data[0] != 0xaa)
                        break;
                }
                else if (i == 2)
                {
                    // Total frame size is the length byte plus the two bytes before it, e.g. 0x0F
                    // gives 17, the size of a session read frame.
                    expectedLength = req.data[1] + 2;
                    if (expectedLength > 32)
                        break;
                }
                if (sp.BytesToRead > 0)
                {
                    i = i + sp.Read(req.data, i, 1);
                    lastByte = DateTime.Now;
                }
                actual = DateTime.Now;
                elapsed = (actual - start);
            }
            req.length = i;
            if (state)
                sp.Close();
            // Only a frame of exactly the announced size is returned, and its byte 3 is handed
            // back as the session number, the position the session builders write it to.
            if (req.length == expectedLength)
                SessionId = req.data[3];
            else
                return null;
            return req;
        }

        /// <summary>
        /// Checks a reply against the request it answers and returns true only when every check for
        /// that request type passes. useSession must match how the request was built, since it
        /// decides whether the request type is read from byte 2 or byte 9.
        /// </summary>
        public static Boolean DecodeAck(ezRequestTrame req, ezRequestTrame resp, Boolean useSession = false)
        {
            Boolean decodeOk = true;
            if (!useSession)
            {
                switch (req.data[2])
                {
                    case (byte)requestType.getReqType:// Nominal RD :
                        // For a 2-byte read the reply must be 6 bytes: aa, 04, getRespType, 02,
                        // then the two data bytes. Each later check runs only if the earlier ones
                        // passed.
                        if ((resp.length) != req.expectedResponseLength)
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[0] != 0xaa))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[1] != (req.data[8] + 0x02)))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[2] != (byte)requestType.getRespType))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[3] != req.data[8]))
                            decodeOk = false;
                        break;
                    case (byte)requestType.setReqType://Nominal WR:
                        // A write acknowledgement must be exactly aa, 02, setRespType, 00, the 4
                        // bytes BuildSetRequest told the reader to expect.
                        if ((resp.length) != req.expectedResponseLength)
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[0] != 0xaa))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[1] != 0x02))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[2] != (byte)requestType.setRespType))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[3] != 0x00))
                            decodeOk = false;
                        break;
                    default:
                        // Any type byte other than getReqType and setReqType gives false.
                        decodeOk = false;
                        break;
                }
            }
            else
            {
                // Compute sum for second control byte
                byte ctrlByte = 0x00;
                // The reply checksum is the 8-bit sum of bytes 2 to length - 2, the same rule as
                // the request checksum. It is computed before the type is examined but compared
                // only after the header checks.
                for (int i = 2; i < (resp.length - 1); i++)
                {
                    ctrlByte += resp.data[i];
                }
                // In a session frame the request type sits at byte 9.
                switch (req.data[9])
                {
                    case (byte)requestType.getReqType:// Nominal RD :
                        // For a 2-byte session read the reply is 11 bytes: byte 1 = 9, byte 2 =
                        // 0x01, byte 3 echoes the request's session number, byte 5 = 4, byte 6 =
                        // getRespType, byte 7 = 2, and byte 10 is the sum of bytes 2 to 9. Byte 4
                        // is not checked.
                        if ((resp.length) != req.expectedResponseLength) // Check Resp Length with expected one :
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[0] != 0xaa)) // Check header :
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[1] != (resp.length - 2))) // Check length in message, without first 2 bytes
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[2] != 0x01)) // CheckSession byte
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[3] != req.data[3])) // Check session byte from request :
                            decodeOk = false;
                        // Byte 5 must hold the value that byte 1 of a sessionless read reply would
                        // hold.
                        if ((decodeOk) && (resp.data[5] != (req.data[15] + 0x02)))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[resp.length - 1] != ctrlByte))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[6] != (byte)requestType.getRespType))
                            decodeOk = false;
                        if ((decodeOk) && (resp.data[7] != req.data[15]))
                            decodeOk = false;
                        break;
                    case (byte)requestType.setReqType://Nominal WR:
                        // A session write acknowledgement is 9 bytes: aa, 07, 01, the session
                        // number, an unchecked byte 4, 02, setRespType, 00, and the checksum of
                        // bytes 2 to 7.
                        if (decodeOk && (resp.length) != req.expectedResponseLength)
                            decodeOk = false;
                        if (decodeOk && (resp.data[0] != 0xaa))
                            decodeOk = false;
                        if (decodeOk && (resp.data[1] != (resp.length - 2))) // Check length in message, without first 2 bytes
                            decodeOk = false;
                        if (decodeOk && (resp.data[2] != 0x01))
                            decodeOk = false;
                        if (decodeOk && (resp.data[3] != req.data[3])) // Check session byte from request :
                            decodeOk = false;
                        if (decodeOk && (resp.data[5] != 0x02))
                            decodeOk = false;
                        if (decodeOk && (resp.data[resp.length - 1] != ctrlByte))
                            decodeOk = false;
                        if (decodeOk && (resp.data[6] != (byte)requestType.setRespType))
                            decodeOk = false;
                        if (decodeOk && (resp.data[7] != 0x00))
                            decodeOk = false;
                        break;
                    default:
                        // Any type byte other than getReqType and setReqType gives false.
                        decodeOk = false;
                        break;
                }
            }
            return decodeOk;
        }

    }
}
