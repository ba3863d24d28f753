/*
 * Fits and applies a plane transformation, plus a separate height shift, between two coordinate
 * systems. Def collects matching point pairs. The source side is read through the referenced
 * position's axis order and polar settings; the target side is read either as its own local system
 * or in the source's layout. After every Add, Def refits seven parameters by least squares into
 * trans.Parameter[1..7]. Trans takes that array, optionally inverts it, and Rech maps X = P0 +
 * P2·x − P3·y, Y = P1 + P4·y + P5·x, Z = P6 + z.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TordevikLib
{
	public class Trans
	{
		#region Nested type: Def

		public class Def
		{
#region member
			/// <summary>
			/// Number of point pairs; ParaRech uses it to choose a pure shift (1), a similarity fit
			/// (2) or an affine fit (3 or more, unless the points are collinear).
			/// </summary>
			public int count => xyz.Count;

			/// <summary>
			/// Source points, one per Add; XYZ at the same index holds the matching target point.
			/// </summary>
			List<double[]> xyz;

			GeodEinheit einheit = GeodEinheit.Rad;
			GeodEinheit xeinheit = GeodEinheit.Rad;
			byte polar;
			byte xpolar;
			
			/// <summary>
			/// Indexes into the source string array; index 0 is never read, and LNY_BEX swaps them
			/// to 2 and 1. Target arrays use these minus one.
			/// </summary>
			int Lpos = 1;
			int Bpos = 2;

			bool lokal;

			List<double[]> XYZ;

			public position trans;
#endregion
			/// <summary>
			/// Takes the datum from the referenced position; the other overload looks it up by
			/// name.
			/// </summary>
			public Def(string[] zxyz, string[] sXYZ, string pos, byte polar, GeodEinheit einheit, bool lokal)
			{
				position pos_Paras = default(position);
				position pp = Position.Get(pos);
				pos_Paras.Datum = pp.Datum;
				// Nine slots: 0 holds the unit or NaN, 1–7 the fitted parameters, 8 the referenced
				// position's ID.
				pos_Paras.Parameter = new double[9];
				pos_Paras.Parameter[8] = pp.ID;
				this.polar = polar;
				this.einheit = einheit;
				this.lokal = lokal;
				Init(zxyz, sXYZ, pos_Paras);
			}

			public Def(string[] zxyz, string[] sXYZ, string pos, string dat, byte polar, GeodEinheit einheit, bool lokal)
			{
				position pos_Paras = default(position);
				pos_Paras.Datum = Datum.Get(dat).ID;
				pos_Paras.Parameter = new double[9];
				pos_Paras.Parameter[8] = Position.Get(pos).ID;
				this.polar = polar;
				this.einheit = einheit;
				this.lokal = lokal;
				Init(zxyz, sXYZ, pos_Paras);
			}

			void Init(string[] zxyz, string[] sXYZ, position posit)
			{
				xyz = new List<double[]>();
				XYZ = new List<double[]>();
				posit.Typ = PosTyp.Trans;
				// checked makes a slot-8 value outside int range throw instead of wrapping.
				var p = Position.Get(checked((int) posit.Parameter[8]));
				if ((p.Typ & PosTyp.LNY_BEX) == PosTyp.LNY_BEX)
				{
					Lpos = 2;
					Bpos = 1;
					if (!lokal)
					{
						posit.Typ |= PosTyp.LNY_BEX;
					}
				}
				// Polar source: the unit comes from the referenced position's slot 0, where
				// Lokal.Def stores it.
				if ((p.Typ & PosTyp.SdHzV) == PosTyp.SdHzV)
				{
					xpolar = 1;
					xeinheit = (GeodEinheit) checked((int) p.Parameter[0]);
				}
				else if ((p.Typ & PosTyp.SdHzh) == PosTyp.SdHzh)
				{
					xpolar = 2;
					xeinheit = (GeodEinheit) checked((int) p.Parameter[0]);
				}
				else if ((p.Typ & PosTyp.HdHzh) == PosTyp.HdHzh)
				{
					xpolar = 3;
					xeinheit = (GeodEinheit) checked((int) p.Parameter[0]);
				}
				// The height flag, like LNY_BEX, is copied only when the target is not a local
				// system.
				if (((p.Typ & PosTyp.no_hZ) == PosTyp.no_hZ) & !lokal)
				{
					posit.Typ |= PosTyp.no_hZ;
				}
				posit.bereich = p.bereich;
				
				if (lokal)
				{
					posit.Bezeichnungen = new string[4];
					posit.Bezeichnungen[0] = "";
					if (polar > 0)
					{
						posit.Parameter[0] = checked((byte) (int) einheit);
					}
					else
					{
						posit.Parameter[0] = double.NaN;
					}
					switch (polar)
					{
						case 0:
							posit.Bezeichnungen[1] = "x";
							posit.Bezeichnungen[2] = "y";
							posit.Bezeichnungen[3] = "z";
							break;
						case 1:
							posit.Typ |= PosTyp.SdHzV;
							posit.Bezeichnungen[1] = "SD";
							posit.Bezeichnungen[2] = "Hz";
							posit.Bezeichnungen[3] = "V";
							break;
						case 2:
							posit.Typ |= PosTyp.SdHzh;
							posit.Bezeichnungen[1] = "SD";
							posit.Bezeichnungen[2] = "Hz";
							posit.Bezeichnungen[3] = "h";
							break;
						case 3:
							posit.Typ |= PosTyp.HdHzh;
							posit.Bezeichnungen[1] = "HD";
							posit.Bezeichnungen[2] = "Hz";
							posit.Bezeichnungen[3] = "h";
							break;
					}
				}
				else
				{
					// The target mirrors the source's labels, and a polar source forces polar and
					// einheit to its own settings, so Add parses both sides the same way.
					posit.Bezeichnungen = p.Bezeichnungen;
					posit.Parameter[0] = double.NaN;
					if (xpolar > 0)
					{
						polar = xpolar;
						einheit = xeinheit;
						posit.Parameter[0] = checked((byte) (int) einheit);
						switch (polar)
						{
							case 1:
								posit.Typ |= PosTyp.SdHzV;
								break;
							case 2:
								posit.Typ |= PosTyp.SdHzh;
								break;
							case 3:
								posit.Typ |= PosTyp.HdHzh;
								break;
						}
					}
				}

				trans = posit;
				// Init adds the first pair itself, so a Def always holds at least one pair and
				// ParaRech never sees zero points.
				Add(zxyz, sXYZ);
			}

			public double[,] Add(string[] zxyz, string[] sXYZ)
			{
				if (xpolar > 0)
				{
					// Index 3 is the height; the first two follow the axis order chosen in Init.
					xyz.Add(Global.PolarParse(zxyz[Lpos], zxyz[Bpos], zxyz[3], xpolar, xeinheit));
				}
				else
				{
					xyz.Add(new[] {Global.Parse(zxyz[Lpos]), Global.Parse(zxyz[Bpos]), Global.Parse(zxyz[3])});
				}
				if (lokal)
				{
					if (polar > 0)
					{
						XYZ.Add(Global.PolarParse(sXYZ[0], sXYZ[1], sXYZ[2], polar, einheit));
					}
					else
					{
						XYZ.Add(new[] {Global.Parse(sXYZ[0]), Global.Parse(sXYZ[1]), Global.Parse(sXYZ[2])});
					}
				}
				else if (polar > 0)
				{
					XYZ.Add(checked(Global.PolarParse(sXYZ[Lpos - 1], sXYZ[Bpos - 1], sXYZ[2], polar, einheit)));
				}
				else
				{
					XYZ.Add(new[] {Global.Parse(sXYZ[checked(Lpos - 1)]), Global.Parse(sXYZ[checked(Bpos - 1)]), Global.Parse(sXYZ[2])});
				}
				
				// Each Add refits from all pairs, replacing earlier parameters; the returned
				// residuals cover every pair so far.
				ParaRech(out var v, out var ParaResult);
				for (var i = 1; i < 8; i++)
				{
					// ParaResult[0..6] goes to slots 1..7, leaving the unit in slot 0 and the ID
					// in slot 8.
					trans.Parameter[i] = ParaResult[i - 1];
				}

				return v;
			}

			public bool Save(string Name)
			{
				return Position.Add(trans, Name);
			}

			void ParaRech(out double[,] v, out double[] Parameter)
			{
				// These defaults give X = −y, Y = x, Z = z; the catch below returns the same
				// values.
				Parameter = new double[7];
				Parameter[3] = 1;
				Parameter[5] = 1;

				int i = xyz.Count;
				v = new double[i, 3];

				try
				{
					// One pair gives the identity plus a shift, so that point maps exactly and its
					// residuals stay zero.
					if (i == 1)
					{
						Parameter[0] = XYZ[0][0] - xyz[0][0];
						Parameter[1] = XYZ[0][1] - xyz[0][1];
						Parameter[6] = XYZ[0][2] - xyz[0][2];
						Parameter[2] = 1;
						Parameter[3] = 0;
						Parameter[4] = 1;
						Parameter[5] = 0;
					}
					else
					{
						var A = new double[i, 2];
						var a = new double[i, 2];
						double lxi = 0;
						double lyi = 0;
						double hi = 0;
						double lXi = 0;
						double lYi = 0;
						double hI = 0;
						double axx = 0;
						double ayy = 0;
						double axy = 0;
						double axX = 0;
						double ayY = 0;
						double ayX = 0;
						double axY = 0;

						// Centroids of both point sets; the fit works on coordinates reduced to
						// them.
						for (var n = 0; n < i; n++)
						{
							lxi += xyz[n][0];
							lyi += xyz[n][1];
							hi += xyz[n][2];
							lXi += XYZ[n][0];
							lYi += XYZ[n][1];
							hI += XYZ[n][2];
						}

						lxi /= i;
						lyi /= i;
						hi /= i;
						lXi /= i;
						lYi /= i;
						hI /= i;

						for (var n = 0; n < i; n++)
						{
							A[n, 0] = xyz[n][0] - lxi;
							A[n, 1] = xyz[n][1] - lyi;
							a[n, 0] = XYZ[n][0] - lXi;
							a[n, 1] = XYZ[n][1] - lYi;
							axx += Math.Pow(A[n, 0], 2);
							ayy += Math.Pow(A[n, 1], 2);
							axy += A[n, 0] * A[n, 1];
							axX += A[n, 0] * a[n, 0];
							ayY += A[n, 1] * a[n, 1];
							ayX += A[n, 1] * a[n, 0];
							axY += A[n, 0] * a[n, 1];
						}

						// Determinant of the 2×2 normal matrix of the centred source points; it is
						// zero when all of them lie on one line.
						var ni = axx * ayy - Math.Pow(axy, 2);
						// Similarity fit with one scale and rotation. Source (0,0),(1,0) and
						// target (10,20),(10,21) give P2 = 0, P3 = 1, P0 = 10, P1 = 20: a quarter
						// turn mapping both exactly. Coinciding source points make the divisor
						// zero and the results NaN.
						if (i == 2 || ni == 0)
						{
							Parameter[2] = (axX + ayY) / (axx + ayy);
							Parameter[3] = (axY - ayX) / (axx + ayy);
							Parameter[4] = Parameter[2];
							Parameter[5] = Parameter[3];
						}
						else
						{
							// Six-parameter affine fit, solving X and Y each from their normal
							// equations by Cramer's rule.
							Parameter[2] = (axX * ayy - ayX * axy) / ni;
							Parameter[3] = (axX * axy - ayX * axx) / ni;
							Parameter[4] = (ayY * axx - axY * axy) / ni;
							Parameter[5] = (axY * ayy - ayY * axy) / ni;
						}

						// Shifts chosen so the source centroid lands on the target centroid; the
						// height shift is the mean height difference.
						Parameter[0] = lXi - Parameter[2] * lxi + Parameter[3] * lyi;
						Parameter[1] = lYi - Parameter[4] * lyi - Parameter[5] * lxi;
						Parameter[6] = hI - hi;

						for (var n = 0; n < i; n++)
						{
							// Residual per pair: target minus transformed source.
							v[n, 0] = -Parameter[0] - Parameter[2] * xyz[n][0] + Parameter[3] * xyz[n][1] + XYZ[n][0];
							v[n, 1] = -Parameter[1] - Parameter[4] * xyz[n][1] - Parameter[5] * xyz[n][0] + XYZ[n][1];
							v[n, 2] = -Parameter[6] - xyz[n][2] + XYZ[n][2];
						}
					}
				}
				catch
				{
					Parameter = new double[7];
					Parameter[3] = 1;
					Parameter[5] = 1;
				}
			}
		}

		#endregion

#region member
		/// <summary>
		/// Seven values in the P0..P6 order Rech uses, copied from slots 1–7 of the position array
		/// or inverted from them.
		/// </summary>
		double[] Parameter;
		bool rueckwaerts;
		bool fehler;
#endregion
		internal Trans(double[] para, bool rueckwaerts)
		{
			try
			{
				var p = new double[7];
				// Skips slot 0 (the unit); para must hold at least eight values, or the catch sets
				// fehler.
				Array.Copy(para, 1, p, 0, 7);
				// Stores the flag and tests it in one step.
				if (this.rueckwaerts = rueckwaerts)
				{
					Parameter = new double[7];
					// Inverts the linear part ((P2, −P3), (P5, P4)) and applies it to the negated
					// shift, in the same P0..P6 form, so Rech runs unchanged in either direction.
					Parameter[0] = -(p[4] * p[0] + p[3] * p[1]) / (p[2] * p[4] + p[3] * p[5]);
					Parameter[1] = (p[5] * p[0] - p[2] * p[1]) / (p[2] * p[4] + p[3] * p[5]);
					// All six inverse terms divide by P2*P4 + P3*P5, the determinant of the
					// linear part; when it is zero the results become infinite or NaN without an
					// exception.
					Parameter[2] = p[4] / (p[2] * p[4] + p[3] * p[5]);
					Parameter[3] = -p[3] / (p[2] * p[4] + p[3] * p[5]);
					Parameter[4] = p[2] / (p[2] * p[4] + p[3] * p[5]);
					Parameter[5] = -p[5] / (p[2] * p[4] + p[3] * p[5]);
					Parameter[6] = -p[6];
				}
				else
				{
					Parameter = p;
				}
			}
			catch
			{
				fehler = true;
			}
		}

		internal void Rech(ref double x, ref double y, ref double z, ref StringBuilder Fehler, ref StringBuilder dummy3, ref Steuerung dummy4)
		{
			try
			{
				if (fehler)
					throw new Exception();
				// The inputs are copied before x is overwritten, because the new y still needs the
				// old x.
				var pp = new double[2];
				pp[0] = x;
				pp[1] = y;
				var p = pp;
				x = Parameter[0] + Parameter[2] * p[0] - Parameter[3] * p[1];
				y = Parameter[1] + Parameter[4] * p[1] + Parameter[5] * p[0];
				// Height is only shifted, never scaled or mixed with x and y.
				z = Parameter[6] + z;
			}
			catch
			{
				// PosTyp.Trans is written by its enum name; this method ignores its last two
				// arguments.
				Fehler.Append(PosTyp.Trans + "\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
				x = double.NaN;
				y = double.NaN;
				z = double.NaN;
			}
		}
	}
}
