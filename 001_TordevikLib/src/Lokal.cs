/*
 * Sets up and applies a local Cartesian frame anchored at a geographic point. Def converts L, B, h
 * once through geoZent into the frame origin. It packs the unit, origin, L, B and azimuth into an
 * eight-value array whose layout the Lokal constructor reads back: 1 unit, 2–4 origin, 5–6 angles,
 * 7 azimuth. Lokal caches sines and cosines once. Rech then either subtracts the origin, rotates
 * and divides by the unit, or multiplies, rotates back and adds the origin, depending on
 * rueckwaerts. Failures leave NaN coordinates and text in the Fehler builder instead of an
 * exception.
 */
using System;
using System.Text;

namespace TordevikLib
{
	public class Lokal
	{
		#region Nested type: Def

		public class Def
		{
			/// <summary>
			/// Finished description of the frame; Save registers it, and both SetAzi overloads
			/// change its Parameter[7] in place.
			/// </summary>
			public position lokal;

			public Def(double L, double B, double h, double azimut, double radius, double einheit, byte polar,
				GeodEinheit weinheit, string dat)
			{
				position pos_Paras = default(position);
				pos_Paras.bereich = new float[4];
				pos_Paras.Datum = Datum.Get(dat).ID;
				var d = Datum.Get(pos_Paras.Datum);
				var e = Ellipsoid.Get(d.Ellipsoid);

				var li = new geoZent(e, false);
				var x = L;
				var y = B;
				var z = h;
				StringBuilder Fehler = new StringBuilder(0), dummy = new StringBuilder(0);
				var s = Steuerung.None;
				// The converted point becomes the origin X0, Y0, Z0, while L and B themselves stay
				// as the rotation angles.
				li.Rech(ref x, ref y, ref z, ref Fehler, ref dummy, ref s);
				var aa = PosTyp.Projiziert|PosTyp.LokalKart;
				var b = new StringBuilder();
				// Polar values above 3 keep the plain local flags and an empty builder, so
				// Bezeichnungen becomes a single empty string; otherwise the leading comma yields
				// four labels, the first one empty.
				switch (polar)
				{
					case 0:
						aa = PosTyp.Projiziert|PosTyp.LokalKart;
						b.Append(",x,y,h");
						break;
					case 1:
						aa = PosTyp.Projiziert|PosTyp.LokalKart | PosTyp.SdHzV;
						b.Append(",SD,Hz,V");
						break;
					case 2:
						aa = PosTyp.Projiziert|PosTyp.LokalKart | PosTyp.SdHzh;
						b.Append(",SD,Hz,h");
						break;
					case 3:
						aa = PosTyp.Projiziert|PosTyp.LokalKart | PosTyp.HdHzh;
						b.Append(",HD,Hz,h");
						break;
				}
				pos_Paras.Typ = aa;
				pos_Paras.Bezeichnungen = b.ToString().Split(',');
				li = new geoZent(e, true);
				// This helper runs backwards with azimuth 0, whatever azimut is, so the corners
				// below go from local units to geoZent's input form.
				var Lokal = new Lokal(new[]{0.0,einheit,x,y,z,L,B,0.0}, true);
				// Corners of a square of half-width radius around the origin; each goes local to
				// frame, then back through geoZent(e, true).
				double x1 = -radius, y1 = -radius, z1 = 0.0, x2 = radius, y2 = radius, z2 = 0.0;
				Lokal.Rech(ref x1, ref y1, ref z1, ref Fehler, ref dummy, ref s);
				li.Rech(ref x1, ref y1, ref z1, ref Fehler, ref dummy, ref s);
				Lokal.Rech(ref x2, ref y2, ref z2, ref Fehler, ref dummy, ref s);
				li.Rech(ref x2, ref y2, ref z2, ref Fehler, ref dummy, ref s);
				// The converted corners are stored second coordinate first: the upper corner in
				// slots 0–1, the lower in 2–3.
				pos_Paras.bereich[0] = (float) y2;
				pos_Paras.bereich[1] = (float) x2;
				pos_Paras.bereich[2] = (float) y1;
				pos_Paras.bereich[3] = (float) x1;
				var l = new double[8];
				// Slot 0 carries the angle unit only for polar types; NaN marks Cartesian ones.
				l[0] = polar > 0 ? (int) weinheit : double.NaN;
				l[1] = einheit;
				l[2] = x;
				l[3] = y;
				l[4] = z;
				l[5] = L;
				l[6] = B;
				l[7] = azimut;
				pos_Paras.Parameter = l;
				lokal = pos_Paras;
			}

			public void SetAzi(double azi)
			{
				// Stored as given, with no unit conversion; Lokal passes it straight to Math.Sin
				// and Math.Cos.
				lokal.Parameter[7] = azi;
			}

			public void SetAzi(double L, double B, double h)
			{
				var d = Datum.Get(lokal.Datum);
				var e = Ellipsoid.Get(d.Ellipsoid);
				var li = new geoZent(e, false);
				// drehung aussparen
				var x = L;
				var y = B;
				var z = h;

				StringBuilder Fehler = new StringBuilder(0), dummy = new StringBuilder(0);
				var s = Steuerung.None;
				li.Rech(ref x, ref y, ref z, ref Fehler, ref dummy, ref s);
				// Must be zeroed before the helper is built, since its constructor reads slot 7
				// once; otherwise the angle would be measured in the already rotated frame.
				lokal.Parameter[7] = 0;
				var Lokal = new Lokal(lokal.Parameter, false);
				Lokal.Rech(ref x, ref y, ref z, ref Fehler, ref dummy, ref s);
				// Angle of the point's first two local coordinates in radians, from −π to π; local
				// (0, 5) gives π/2.
				lokal.Parameter[7] = Math.Atan2(y, x);
			}

			public bool Save(string Name)
			{
				return Position.Add(lokal, Name);
			}
		}

		#endregion

#region member
		double X0;
		double Y0;
		double Z0;
		/// <summary>
		/// Trig values and products are cached by the constructor, so each Rech call only
		/// multiplies.
		/// </summary>
		double sinLam;
		double cosLam;
		double sinPhi;
		double cosPhi;
		double sinazi;
		double cosazi;
		double sinPhi_sinazi;
		double sinPhi_cosazi;
		double cosPhi_cosazi;
		double cosPhi_sinazi;
		double einheit;

		/// <summary>
		/// Set when the constructor failed, for example on an array shorter than eight; Rech then
		/// reports FehlerStr[2].
		/// </summary>
		bool fehler;
		bool rueckwaerts;
#endregion
		internal Lokal(double[] parameter, bool rueckwaerts)
		{
			try
			{
				this.rueckwaerts = rueckwaerts;
				einheit = parameter[1];
				X0 = parameter[2];
				Y0 = parameter[3];
				Z0 = parameter[4];
				sinLam = Math.Sin(parameter[5]);
				cosLam = Math.Cos(parameter[5]);
				cosPhi = Math.Cos(parameter[6]);
				sinPhi = Math.Sin(parameter[6]);
				sinazi = Math.Sin(parameter[7]);
				cosazi = Math.Cos(parameter[7]);
				sinPhi_sinazi = sinPhi*sinazi;
				sinPhi_cosazi = sinPhi*cosazi;
				cosPhi_cosazi = cosPhi*cosazi;
				cosPhi_sinazi = cosPhi*sinazi;
			}
			catch
			{
				fehler = true;
			}
		}

		internal void Rech(ref double x, ref double y, ref double z, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
		{
			try
			{
				if (fehler)
					throw new Exception();
				if (rueckwaerts)
				{
					x *= einheit;
					y *= einheit;
					z *= einheit;
					double ze1;
					double ze2;
					double ze3;
					// With a zero azimuth sine, the shorter formulas below leave out the azimuth
					// terms.
					if (sinazi == 0)
					{
						ze1 = (z*cosPhi) - (x*sinPhi);
						ze2 = y;
						ze3 = (z*sinPhi) + (x*cosPhi);
						x = (ze1*cosLam) - (ze2*sinLam);
						y = (ze2*cosLam) + (ze1*sinLam);
						z = ze3;
					}
					else
					{
						ze1 = ((cosazi*y) + (sinazi*x));
						ze2 = ((cosazi*x) - (sinazi*y));
						ze3 = (z*cosPhi);
						var Ze4 = ze2*sinPhi;
						x = (cosLam*ze3) - (sinLam*ze1) - (cosLam*Ze4);
						y = (cosLam*ze1) - (sinLam*Ze4) + (sinLam*ze3);
						z = (cosPhi*ze2) + (sinPhi*z);
					}
					x += X0;
					z += Z0;
					y += Y0;
				}
				else
				{
					x -= X0;
					z -= Z0;
					y -= Y0;
					double ze1;
					double ze2;
					double ze3;
					// Rotation about the third axis by L, then by B: with L = B = 0, an offset (1,
					// 0, 0) becomes (0, 0, 1).
					if (sinazi == 0)
					{
						ze1 = (x*cosLam) + (y*sinLam);
						ze2 = (y*cosLam) - (x*sinLam);
						ze3 = z;
						x = (ze3*cosPhi) - (ze1*sinPhi);
						y = ze2;
						z = (ze3*sinPhi) + (ze1*cosPhi);
					}
					else
					{
						ze1 = x;
						ze2 = y;
						ze3 = (cosPhi*z);
						x = (((-sinazi*sinLam) - (sinPhi_cosazi*cosLam))*ze1) + ((sinazi*cosLam) - (sinPhi_cosazi*sinLam))*ze2 + (cosazi*ze3);
						y = ((sinPhi_sinazi*cosLam) - (cosazi*sinLam))*ze1 + ((cosazi*cosLam) + (sinPhi_sinazi*sinLam))*ze2 - (sinazi*ze3);
						z = (cosPhi*cosLam*ze1) + (cosPhi*sinLam*ze2) + (sinPhi*z);
					}
					// A unit of 0 yields infinities or NaN here rather than an exception, since
					// double division does not throw.
					x /= einheit;
					y /= einheit;
					z /= einheit;
				}
			}
			catch
			{
				Fehler.Append("Lokal\r\n");
				// The conditional binds before +, so only the FehlerStr[0] message gets a trailing
				// line break.
				Fehler.Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0] + "\r\n");
				x = double.NaN;
				y = double.NaN;
				z = double.NaN;
			}
		}
	}
}
