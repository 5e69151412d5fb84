/*
 * FFT display scale: Linear = 0 or Logarithm = 1.
 */
namespace Motion18E.Model
{
    public enum FFTDisplayMode
    {
        Linear,
        Logarithm
    }
}
