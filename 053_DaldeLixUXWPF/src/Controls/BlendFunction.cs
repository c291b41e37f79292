namespace DaldeLix.UX.WPF.Controls
{
    /// <param name="src">The source (foreground) color.</param>
    /// <param name="alpha">The foreground color alpha value.</param>
    /// <param name="bg">The background color.</param>
    /// <returns>The calculated blended color.</returns>
    internal delegate RgbFpColor BlendFunction(RgbFpColor src, double alpha, RgbFpColor bg);
}
