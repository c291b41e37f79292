/*
 * Holds one layer's color, noise source, sampling step and blend mode; RegenPerlin is the only way
 * outside callers can replace the Perlin instance.
 */
using DaldeLix.UX.WPF.Controls;
internal class LayerSettings
{
    private const double PIXEL_STEP_DEFAULT = 0.00625;
    public RgbFpColor Color { get; set; } = new RgbFpColor(0.0);
    public DynamicPerlin Perlin { get; private set; } = new DynamicPerlin(true);
    public double PixelStep { get; set; } = PIXEL_STEP_DEFAULT;
    public BlendFunction Blend { get; set; }
    public void RegenPerlin()
    {
        this.Perlin = new DynamicPerlin(true);
    }
}
