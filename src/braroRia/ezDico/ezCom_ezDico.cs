/*
 * Byte-backed enumerations give the numeric codes for dictionary entry data types, peripheral
 * ports, flash commands, request and response frame kinds, and session frame kinds. Most members
 * take implicit sequential values, so inserting or reordering a member renumbers every later code.
 */
using System.Xml.Serialization;


#region Enumération des types de commandes

namespace braroRia.ezDico
{
  /// <summary>
  /// Values run from t_bool = 0 to t_mem = 12.
  /// </summary>
  public enum EntryType : byte
  {
    t_bool,       // boolean
    t_char,       // Caractere
    t_u8,         // 8bits unsigned
    t_s8,         // 8bits
    t_u16,        // 16bits unsigned
    t_s16,        // 16bits rien a dire
    t_u32,        // 32bits
    t_s32,        // 32bits
    t_float,      // FLoat
    t_string,     // string
    t_hexChar,    // Tab de couple caractere
    t_byteTab,    // Tab d'entier
    t_mem,
  };
}
#endregion

namespace braroRia.norbeLor
{
    #region Enumération des port disponibles coté MSP
    public enum ezDicoPeriph : byte
    {
      e_RoueSTM = 0,
      e_RoueMSP,
      e_CmdSTM,
      e_CmdMSP,
      e_CmdCAN,
      e_DevTest,
      /// <summary>
      /// Numbered variants alternate STM then MSP, so e_RoueSTM_1 is 6 and e_RoueMSP_7 is 19.
      /// </summary>
      e_RoueSTM_1,
      e_RoueMSP_1,
      e_RoueSTM_2,
      e_RoueMSP_2,
      e_RoueSTM_3,
      e_RoueMSP_3,
      e_RoueSTM_4,
      e_RoueMSP_4,
      e_RoueSTM_5,
      e_RoueMSP_5,
      e_RoueSTM_6,
      e_RoueMSP_6,
      e_RoueSTM_7,
      e_RoueMSP_7,
    };
    #endregion

    #region Enumération des commandes pour flash
    /// <summary>
    /// Starts at 1, so e_RebootMsp is 7 and no member has the value 0.
    /// </summary>
    public enum ezFlashCmd : byte
    {
      e_SaveUserParam = 1,
      e_SaveDefaultParam,
      e_RestoreUserParam,
      e_RestoreDefaultParam,
      e_EraseUserParam,
      e_EraseDefaultParam,
      e_RebootMsp,
    };
    #endregion

    #region Enumération des commandes pour type de frame
    public enum requestType : byte
    {
      /// <summary>
      /// Each response code is its request code plus 0x40: 0x01 gives 0x41 and 0x02 gives 0x42.
      /// </summary>
      getReqType  = 0x01,
      getRespType = 0x41,  
  
      setReqType  = 0x02,
      setRespType = 0x42,
      /// <summary>
      /// No response value is defined for this request.
      /// </summary>
      setLostReqType = 0x03
    };
    #endregion

    #region Enumération des commandes pour type de frame
    /// <summary>
    /// Implicit values start at 0, giving e_SessionMan_Ack 4 and e_SessionMan_Quick 8.
    /// </summary>
    public enum sessionTrameType : byte
    {
      // trame de lancement
      e_SessionMan_Open,
      e_SessionMan_Run,
      e_SessionMan_Wait,
      e_SessionMan_StartSeg,
      
      // Ack Session
      e_SessionMan_Ack,
        
      // trame de fin de session
      e_SessionMan_Close,
      e_SessionMan_Error,
      e_SessionMan_Abort,
      e_SessionMan_Quick
    };
    #endregion
} 
