namespace Velroren.Production.EngineHost
{
  using System;
  using System.Runtime.InteropServices;

  using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

  /// <summary>
  /// Control word used by processor to specify settings for floating point calculations.
  /// </summary>
    public class FloatingPointControlWord
    {
        #region Enums

    [Flags]
    private enum Flags : uint
    {
      _SW_INEXACT = 0x00000001u,
      _SW_UNDERFLOW = 0x00000002u,
      _SW_OVERFLOW = 0x00000004u,
      _SW_ZERODIVIDE = 0x00000008u,
      _SW_INVALID = 0x00000010u,
      _SW_DENORMAL = 0x00080000u,
    }

    /// <summary>
    /// The value 0x0008001F is the union of the flag bits above, and it equals the mask used in
    /// SetFPControlWord.
    /// </summary>
    private enum InteruptExceptionMask : uint
    {
      _MCW_EM = 0x0008001Fu
    }

        #endregion

        #region Native Methods

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern int _fpreset();

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern int _controlfp_s(out uint currentControl, uint newControl, uint mask);

        #endregion

        #region Static Methods

        /// <summary>
        /// Captures the current state of the floating point control word. On dispose the captured
        /// control word is put back to the original state.
        /// </summary>
    /// <returns> Returns disposable object of captured control word. </returns>
    public static IDisposable Capture()
    {
      // Cache current control word so that it can reverted back on dispose.
      var currentControlWord = ReadFPControlWord();

      // Disposing writes the captured word back through the same mask, so only the exception mask
      // bits are restored.
      return new DisposeAction(() =>
        {
          SetFPControlWord(currentControlWord);
        });
    }

    /// <summary>
    /// Capture current control word and set the default control word to prepare
    /// call to FORTRAN. On dispose, current control word is put back to 
    /// its original state.
    /// </summary>
    /// <returns>Returns disposable object of captured control word.</returns>
    public static IDisposable FortranDefault()
    {
      // Cache current control word so that it can revert back on dispose.
      var currentControlWord = ReadFPControlWord();

      // Specify control word desired for call to FORTRAN.
      SetFPControlWord(0xFFFFFFE3);

      // The lambda closes over the value read before the change. Disposing restores only the
      // masked bits, and it must happen on the same thread, because the control word is per
      // thread.
      return new DisposeAction(() =>
        {
          SetFPControlWord(currentControlWord);
        });
    }

    /// <summary>
    /// Specify control word for floating point calculation.
    /// </summary>
    /// <param name="controlWord">Desired settings for processor control word.</param>
    private static void SetFPControlWord(uint controlWord)
    {
      // Only the exception mask bits of the control word are changed.
      uint mask = 0x8001f;
      uint currentControl;
      // Passing the mask 0x8001F restricts the write to the exception mask bits plus the denormal
      // bit, so rounding, precision and infinity settings are left as they are. The return code is
      // ignored, so a failed write leaves the word unchanged without any signal.
      _controlfp_s(out currentControl, controlWord, mask);
    }

    /// <summary>
    /// Get current control word for floating point calculation.
    /// </summary>
    /// <returns>Returns explicitly requested words of processor control word.</returns>
    private static uint ReadFPControlWord()
    {
      // With a zero mask, _controlfp_s writes nothing and only reports the current word.
      uint currentControl;

      // To read existing control word, both new control and mask must be zero.
      _controlfp_s(out currentControl, 0, 0);

      // Return processor's current control word.
      return currentControl;
    }
    #endregion
  }
}
