using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Seven-parameter similarity transformation of geocentric coordinates from a datum to its
    /// ZielDatum, in the position vector convention (EPSG 9606): X' = T + (1 + m)·R·X with R =
    /// [[1, -rz, ry], [rz, 1, -rx], [-ry, rx, 1]], rotations in radians. rueckwaerts applies the
    /// exact inverse of that same matrix, from the ZielDatum back to the datum.
    /// </summary>
    class DatumTrans
    {
        private double[,] M = new double[3, 3];
        private double[] T = new double[3];
        private bool fehler, rueckwaerts;

        internal DatumTrans(datum dat, bool rueckwaerts)
        {
            try
            {
                this.rueckwaerts = rueckwaerts;
                double s = 1.0 + dat.m;
                double[,] R = { { s, -s * dat.rz, s * dat.ry }, { s * dat.rz, s, -s * dat.rx }, { -s * dat.ry, s * dat.rx, s } };
                T[0] = dat.dx; T[1] = dat.dy; T[2] = dat.dz;
                if (rueckwaerts)
                {
                    double det = R[0, 0] * (R[1, 1] * R[2, 2] - R[1, 2] * R[2, 1]) - R[0, 1] * (R[1, 0] * R[2, 2] - R[1, 2] * R[2, 0])
                        + R[0, 2] * (R[1, 0] * R[2, 1] - R[1, 1] * R[2, 0]);
                    if (det == 0 || double.IsNaN(det)) throw new Exception();
                    // The inverse is the adjugate over the determinant; the indices run cyclically
                    // so each cofactor keeps its sign.
                    for (int i = 0; i < 3; i++)
                        for (int j = 0; j < 3; j++)
                            M[i, j] = (R[(j + 1) % 3, (i + 1) % 3] * R[(j + 2) % 3, (i + 2) % 3]
                                - R[(j + 1) % 3, (i + 2) % 3] * R[(j + 2) % 3, (i + 1) % 3]) / det;
                }
                else M = R;
            }
            catch { fehler = true; }
        }

        internal void Rech(ref double x, ref double y, ref double z, ref StringBuilder Fehler, ref StringBuilder zone, ref Steuerung steuer)
        {
            try
            {
                if (fehler) throw new Exception();
                double[] v = { x, y, z };
                if (rueckwaerts)
                    for (int i = 0; i < 3; i++) v[i] -= T[i];
                double[] w = new double[3];
                for (int i = 0; i < 3; i++)
                    w[i] = M[i, 0] * v[0] + M[i, 1] * v[1] + M[i, 2] * v[2] + (rueckwaerts ? 0 : T[i]);
                x = w[0]; y = w[1]; z = w[2];
            }
            catch
            {
                Fehler.Append("DatumTrans\r\n").Append(fehler ? Global.FehlerStr[2] : Global.FehlerStr[0]);
                x = Double.NaN; y = Double.NaN; z = Double.NaN;
            }
        }
    }
}
