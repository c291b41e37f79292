/*
 * Stores an RGB color as three doubles, normally 0 to 1, and converts it to and from packed 32-bit
 * ARGB numbers, WPF Color and SolidColorBrush values, and hex strings. Output scales each
 * component by 255 and truncates; input divides by 255. No alpha is ever stored: output methods
 * take it as a parameter, and every input path discards it. Component-wise operators support color
 * arithmetic, and Clamp limits the results.
 */
using System;
using System.Windows.Media;

namespace DaldeLix.UX.WPF.Controls
{
	#region RgbFpColorRGB FP Color class

	internal class RgbFpColor
	{
		/// <summary> Red component </summary>
		public double R;

		/// <summary> Green component </summary>
		public double G;

		/// <summary> Blue component </summary>
		public double B;

		#region Constructors

		public RgbFpColor()
		{
		}

		/// <summary>
		/// Sets all three components to one value; the scalar operators use it to turn a number
		/// into a grey color.
		/// </summary>
		public RgbFpColor(double val)
		{
			R = G = B = val;
		}

		#endregion

		#region Some usefull conversations

		/// <summary> Converts color to 32 bit number </summary>
		/// <param name="alpha">Alpha level these components </param>
		public uint ToNumber(double alpha = 1.0)
		{
			// Example: R=1, G=0.5, B=0 with alpha 1 gives 0xFF, 0x7F (127.5 truncated), 0x00, so
			// the result is 0xFFFF7F00.
			return ((uint)(alpha * 255) << 24) |
				((uint)(R * 255) << 16) |
				((uint)(G * 255) << 8) |
				((uint)(B * 255));
		}

		/// <summary> Converts 32bit number to color </summary>
		public static RgbFpColor FromNumber(uint value)
		{
			var result = new RgbFpColor();
			// The top byte, which holds alpha, is masked away.
			uint red = (value & 0x00FF0000) >> 16;
			uint green = (value & 0x0000FF00) >> 8;
			uint blue = (value & 0x000000FF);
			result.R = red / 255.0;
			result.G = green / 255.0;
			result.B = blue / 255.0;
			return result;
		}

		public static RgbFpColor FromSolidColor(SolidColorBrush brush)
		{
			return FromUiColor(brush.Color);
		}

		public Color ToUIColor(double alpha = 1.0)
		{
			byte a = (byte)(alpha * 255);
			byte r = (byte)(R * 255);
			byte g = (byte)(G * 255);
			byte b = (byte)(B * 255);
			return Color.FromArgb(a, r, g, b);
		}

		public static RgbFpColor FromUiColor(Color color)
		{
			return new RgbFpColor { R = color.R / 255.0, G = color.G / 255.0, B = color.B / 255.0 };
		}

		public string ToHex(bool alpha = true)
		{
			// ToUIColor runs with its default alpha of 1, so the alpha pair is always FF.
			Color color = ToUIColor();
			if (alpha)
				return String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);

			return String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}

		public static RgbFpColor FromString(string value)
		{
			var result = new RgbFpColor();
			if (String.IsNullOrEmpty(value))
				return result;

			// The length is counted without the optional '#'. Any other length gives black, and so
			// does null or empty input.
			switch (value[0] == '#' ? value.Length - 1 : value.Length)
			{
				case 8:
				case 6:
					// With 8 digits the leading pair is alpha, which FromNumber drops.
					return FromNumber(Convert.ToUInt32(value.Substring(value[0] == '#' ? 1 : 0), 16));
				case 4:
				case 3:
					ushort val = Convert.ToUInt16(value.Substring(value[0] == '#' ? 1 : 0), 16);
					// The masks keep only the low three nibbles, so a four-digit form's leading
					// alpha nibble is ignored.
					byte r = (byte)((val & 0xF00) >> 8);
					byte g = (byte)((val & 0x0F0) >> 4);
					byte b = (byte)(val & 0x00F);
					// Each nibble is repeated to make a byte. For "#F80", R becomes 0xFF = 1.0, G
					// becomes 0x88 = 136/255 ≈ 0.533, and B becomes 0.
					result.R = (r << 4 | r) / 255.0;
					result.G = (g << 4 | g) / 255.0;
					result.B = (b << 4 | b) / 255.0;
					return result;
				default:
					return result;
			}
		}

		#endregion

		#region Operators

		public static RgbFpColor operator *(RgbFpColor v, double c)
		{
			return v * new RgbFpColor(c);
		}

		public static RgbFpColor operator *(double c, RgbFpColor v)
		{
			return new RgbFpColor(c) * v;
		}

		public static RgbFpColor operator *(RgbFpColor a, RgbFpColor b)
		{
			return new RgbFpColor { R = a.R * b.R, G = a.G * b.G, B = a.B * b.B };
		}

		public static RgbFpColor operator +(RgbFpColor v, double c)
		{
			return v + new RgbFpColor(c);
		}

		public static RgbFpColor operator +(double c, RgbFpColor v)
		{
			return new RgbFpColor(c) + v;
		}

		public static RgbFpColor operator +(RgbFpColor a, RgbFpColor b)
		{
			return new RgbFpColor { R = a.R + b.R, G = a.G + b.G, B = a.B + b.B };
		}

		public static RgbFpColor operator -(RgbFpColor v, double c)
		{
			return v - new RgbFpColor(c);
		}

		public static RgbFpColor operator -(double c, RgbFpColor v)
		{
			return new RgbFpColor(c) - v;
		}

		public static RgbFpColor operator -(RgbFpColor a, RgbFpColor b)
		{
			return new RgbFpColor { R = a.R - b.R, G = a.G - b.G, B = a.B - b.B };
		}

		public static RgbFpColor operator /(RgbFpColor v, double c)
		{
			return v / new RgbFpColor(c);
		}

		public static RgbFpColor operator /(double c, RgbFpColor v)
		{
			return new RgbFpColor(c) / v;
		}

		public static RgbFpColor operator /(RgbFpColor a, RgbFpColor b)
		{
			// A zero component in b gives infinity or NaN under double rules, not an exception.
			return new RgbFpColor { R = a.R / b.R, G = a.G / b.G, B = a.B / b.B };
		}
		#endregion

		#region Information methods

		public bool IsBlack()
		{
			// Components outside the 0 to 1 range also count here.
			return (R <= 0) && (G <= 0) && (B <= 0);
		}

		public bool IsWhite()
		{
			return (R >= 1) && (G >= 1) && (B >= 1);
		}

		#endregion

		/// <summary>
		/// Returns a new instance. The operators never clamp, so their results can fall outside 0
		/// to 1.
		/// </summary>
		public RgbFpColor Clamp()
		{
			return new RgbFpColor
			{
				R = Math.Clamp(R, 0, 1.0),
				G = Math.Clamp(G, 0, 1.0),
				B = Math.Clamp(B, 0, 1.0),
			};
		}
	}
	#endregion
}
