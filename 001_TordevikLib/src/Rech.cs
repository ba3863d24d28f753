using System;
using System.Text;

namespace TordevikLib
{
    /// <summary>
    /// Mit dieser Klasse können <see cref="TordevikLib.Ellipsoid"/>en, <see cref="TordevikLib.Datum"/>e und <see cref="TordevikLib.Position"/>en
    /// für die Berechnung eines Punktes verkettet werden.
    /// </summary>
    public class Rech
    {
        /// <summary>
        /// Signature shared by every step in the chain; each step reads and overwrites the three
        /// coordinates in place, so the next step sees the result of the previous one.
        /// </summary>
        private delegate void RechDel(ref double laengeX, ref double breiteY, ref double hoeheZ, ref StringBuilder fehler, ref StringBuilder zone, ref Steuerung steuer);
        /// <summary>
        /// Multicast chain of steps, run in the order they were added; source steps come first,
        /// then datum steps, then target steps.
        /// </summary>
        private RechDel delRech;
        private PosParse parse;
        private PosToString tostring;

        /// <summary>
        /// Flags are set while the chain is built and by the Punkt calls, and are passed by ref to
        /// every step so a step can change them for the rest of the chain.
        /// </summary>
        Steuerung steuer;

        /// <summary>
        /// Für Rückwärtsrechnungen, von kartesischen Koordinaten auf einen Ellipsoid.
        /// </summary>
        /// <param name="zpos">Die Zielposition.</param>
        /// <param name="toString">Gibt an, ob ein <see cref="PosToString"/> angehängt werden soll. Für offsetlose Punktberechnungen ist dies zu empfehlen.</param>
        public Rech(position zpos, bool toString)
        {
            // Position 0 is read from the file and its datum forced to 0, so the chain starts from
            // the geocentric form of datum 0 and only the target half is built.
            position qpos = Position.Get(0);
                qpos.Datum = 0;

            // parse is never assigned on this path, so only the Punkt overloads that take doubles
            // can be used with this constructor.
            Init(qpos, zpos);

            if (toString)
                tostring = new PosToString(zpos);
        }
        /// <summary>
        /// Berechnung nach <see cref="Position"/>en.
        /// </summary>
        /// <param name="qpos">Die Ausgangsposition.</param>
        /// <param name="zpos">Die Zielposition.</param>
        /// <param name="toString">Gibt an, ob ein <see cref="PosToString"/> angehängt werden soll. Für offsetlose Punktberechnungen ist dies zu empfehlen.</param>
        public Rech(position qpos, position zpos, bool toString)
        {
            parse = new PosParse(qpos);

            // The source zone flag has to be set before the chain is built, because parsing and
            // the source steps depend on it.
            if ((qpos.Typ & PosTyp.Zone) == PosTyp.Zone) steuer |= Steuerung.QuellZ;

            ellipsoid ell = Ellipsoid.Get(Datum.Get(qpos.Datum).Ellipsoid);

            // Only the Mask bits select the family; the projection inside a family is found by
            // testing single flag bits in a fixed order, so the first matching flag wins.
            switch (qpos.Typ & PosTyp.Mask)
            {
                case PosTyp.KartGeoz:
                    // The source steps run with rueckwaerts true, which turns source coordinates
                    // back into geographic or geocentric values.
                    delRech = new RechDel(new geoZent(ell, true).Rech);
                    break;
                case PosTyp.Projiziert:
                    if ((qpos.Typ & PosTyp.Transverse_Merca) == PosTyp.Transverse_Merca) delRech = new RechDel(new TMerc(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.Cassini_Soldner) == PosTyp.Cassini_Soldner) delRech = new RechDel(new Cassini(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.Krovak_occ) == PosTyp.Krovak_occ) delRech = new RechDel(new Krovak(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.Lamb_Conf_Coni) == PosTyp.Lamb_Conf_Coni) delRech = new RechDel(new LCC(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.Lamb_Az_Equ_Area) == PosTyp.Lamb_Az_Equ_Area) delRech = new RechDel(new LAEA(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.LokalKart) == PosTyp.LokalKart)
                    {
                        // For local Cartesian sources the local step runs first and is then
                        // followed by a geocentric step, so both are needed before the datum
                        // steps.
                        delRech = new RechDel(new Lokal(qpos.Parameter, true).Rech);
                        delRech += new RechDel(new geoZent(ell, true).Rech);
                    }
                    else if ((qpos.Typ & PosTyp.Obliqu_Stereogra) == PosTyp.Obliqu_Stereogra) delRech = new RechDel(new OStereo(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.Polar_Stereogra) == PosTyp.Polar_Stereogra) delRech = new RechDel(new PolarStereo(ell, qpos.Parameter, true).Rech);
                    else if ((qpos.Typ & PosTyp.Swissgrid) == PosTyp.Swissgrid) delRech = new RechDel(new Swissgrid(ell, qpos.Parameter, true).Rech);
                    break;
                case PosTyp.Trans:
                    // For transformed positions the transformation is undone first and the
                    // underlying projection is then inverted; Parameter[8] holds the ID of that
                    // underlying position.
                    delRech = new RechDel(new Trans(qpos.Parameter, true).Rech);
                    position epos = Position.Get((Int32)qpos.Parameter[8]);

                    if ((epos.Typ & PosTyp.Transverse_Merca) == PosTyp.Transverse_Merca) delRech += new RechDel(new TMerc(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.Cassini_Soldner) == PosTyp.Cassini_Soldner) delRech += new RechDel(new Cassini(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.Krovak_occ) == PosTyp.Krovak_occ) delRech += new RechDel(new Krovak(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.Lamb_Conf_Coni) == PosTyp.Lamb_Conf_Coni) delRech += new RechDel(new LCC(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.Lamb_Az_Equ_Area) == PosTyp.Lamb_Az_Equ_Area) delRech += new RechDel(new LAEA(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.LokalKart) == PosTyp.LokalKart)
                    {
                        delRech += new RechDel(new Lokal(epos.Parameter, true).Rech);
                        delRech += new RechDel(new geoZent(ell, true).Rech);
                    }
                    else if ((epos.Typ & PosTyp.Obliqu_Stereogra) == PosTyp.Obliqu_Stereogra) delRech += new RechDel(new OStereo(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.Polar_Stereogra) == PosTyp.Polar_Stereogra) delRech += new RechDel(new PolarStereo(ell, epos.Parameter, true).Rech);
                    else if ((epos.Typ & PosTyp.Swissgrid) == PosTyp.Swissgrid) delRech += new RechDel(new Swissgrid(ell, epos.Parameter, true).Rech);
                    break;
            }
            // Init appends the datum and target steps after the source steps, so it must run after
            // the source switch.
            Init(qpos, zpos);

            if (toString)
                tostring = new PosToString(zpos);
        }

        /// <summary>
        /// Appends datum conversion, range check and target projection to the chain and sets the
        /// target flags. qpos must be the source, because its datum is the start of the datum path.
        /// </summary>
        private void Init(position qpos, position zpos)
        {
            if ((zpos.Typ & PosTyp.Zone) == PosTyp.Zone) steuer |= Steuerung.ZielZ;
            if ((zpos.Typ & PosTyp.Universal) == PosTyp.Universal) steuer |= Steuerung.ZielU;

            // Positions, datums and ellipsoids are read from the files again on every build; a
            // lookup that fails returns an empty struct and is not reported here.
            datum qD = Datum.Get(qpos.Datum), zD = Datum.Get(zpos.Datum);

            ellipsoid qE = Ellipsoid.Get(qD.Ellipsoid), zE = Ellipsoid.Get(zD.Ellipsoid);

            // With the same datum no geocentric step or datum step is added; the chain goes
            // straight from source coordinates to the target steps.
            bool gleichDat = qpos.Datum == zpos.Datum;
            bool lokal = false;
            if (!gleichDat)
            {
                // Datum shifts work on geocentric coordinates, so the point is converted to
                // geocentric on the source ellipsoid first.
                delRech += new RechDel(new geoZent(qE, false).Rech);
                // The source shift forward is skipped when the target datum itself points to the
                // source datum; in that case only the inverse target shift below is applied.
                if (zD.ZielDatum != qpos.Datum)
                    delRech += new RechDel(new DatumTrans(qD, false).Rech);

                // Each datum names one ZielDatum it can be shifted to. The path goes up from the
                // source through ZielDatum links until it meets the target, the target's
                // ZielDatum or the root, a datum whose link points to itself.
                if (qD.ZielDatum != zpos.Datum)
                {
                    // Both datums share a ZielDatum, or the target's leads to the source, so the
                    // inverse shift of the target (true) follows.
                    if (zD.ZielDatum == qD.ZielDatum || zD.ZielDatum == qpos.Datum) delRech += new RechDel(new DatumTrans(zD, true).Rech);
                    else
                    {
                        // Walks up the chain of ZielDatum links. It ends when a link reaches the
                        // target or the target's ZielDatum, or at the root.
                        while (true)
                        {
                            datum qD2 = Datum.Get(qD.ZielDatum);
                            delRech += new RechDel(new DatumTrans(qD2, false).Rech);
                            if (qD2.ZielDatum == zpos.Datum) break;
                            if (qD2.ZielDatum == zD.ZielDatum)
                            {
                                delRech += new RechDel(new DatumTrans(zD, true).Rech);
                                break;
                            }
                            if (qD2.ZielDatum == qD2.ID)
                            {
                                // From the root the path goes down to the target through the
                                // inverse shifts of the target's links, the root's child first.
                                RechDel ab = null;
                                for (datum zD2 = zD; zD2.ZielDatum != zD2.ID; zD2 = Datum.Get(zD2.ZielDatum))
                                    ab = new RechDel(new DatumTrans(zD2, true).Rech) + ab;
                                delRech += ab;
                                break;
                            }
                            qD = qD2;
                        }
                    }
                }

                // A local Cartesian target stays geocentric, so the step back to the target
                // ellipsoid and the range check are both left out.
                if ((zpos.Typ & PosTyp.LokalKart) == PosTyp.LokalKart) lokal = true;
                else delRech += new RechDel(new geoZent(zE, true).Rech);
            }

            // The range check runs on the values that exist at this point, before the target
            // projection, and records out-of-range warnings in Fehler.
            if (!lokal) delRech += new RechDel(new BereichCheck(zD, zpos).Rech);

            switch (zpos.Typ & PosTyp.Mask)
            {
                case PosTyp.KartGeoz:
                    // With lokal set the point is already in geocentric form, so the geographic
                    // conversion is left out.
                    if (!lokal) delRech += new RechDel(new geoZent(zE, false).Rech);
                    break;
                case PosTyp.Projiziert:
                    if ((zpos.Typ & PosTyp.Transverse_Merca) == PosTyp.Transverse_Merca) delRech += new RechDel(new TMerc(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.Cassini_Soldner) == PosTyp.Cassini_Soldner) delRech += new RechDel(new Cassini(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.Krovak_occ) == PosTyp.Krovak_occ) delRech += new RechDel(new Krovak(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.Lamb_Conf_Coni) == PosTyp.Lamb_Conf_Coni) delRech += new RechDel(new LCC(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.Lamb_Az_Equ_Area) == PosTyp.Lamb_Az_Equ_Area) delRech += new RechDel(new LAEA(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.LokalKart) == PosTyp.LokalKart)
                    {
                        // Local Cartesian targets need geocentric input; when the datums are equal
                        // the point is still geographic and has to be converted first.
                        if (!lokal) delRech += new RechDel(new geoZent(zE, false).Rech);
                        delRech += new RechDel(new Lokal(zpos.Parameter, false).Rech);
                    }
                    else if ((zpos.Typ & PosTyp.Obliqu_Stereogra) == PosTyp.Obliqu_Stereogra) delRech += new RechDel(new OStereo(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.Polar_Stereogra) == PosTyp.Polar_Stereogra) delRech += new RechDel(new PolarStereo(zE, zpos.Parameter, false).Rech);
                    else if ((zpos.Typ & PosTyp.Swissgrid) == PosTyp.Swissgrid) delRech += new RechDel(new Swissgrid(zE, zpos.Parameter, false).Rech);
                    break;
                case PosTyp.Trans:
                    // The underlying projection is applied before Trans, the reverse of the source
                    // order.
                    position epos = Position.Get((Int32)zpos.Parameter[8]);

                    if ((epos.Typ & PosTyp.Transverse_Merca) == PosTyp.Transverse_Merca) delRech += new RechDel(new TMerc(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.Cassini_Soldner) == PosTyp.Cassini_Soldner) delRech += new RechDel(new Cassini(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.Krovak_occ) == PosTyp.Krovak_occ) delRech += new RechDel(new Krovak(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.Lamb_Conf_Coni) == PosTyp.Lamb_Conf_Coni) delRech += new RechDel(new LCC(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.Lamb_Az_Equ_Area) == PosTyp.Lamb_Az_Equ_Area) delRech += new RechDel(new LAEA(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.LokalKart) == PosTyp.LokalKart)
                    {
                        if (!lokal) delRech += new RechDel(new geoZent(zE, false).Rech);
                        delRech += new RechDel(new Lokal(epos.Parameter, false).Rech);
                    }
                    else if ((epos.Typ & PosTyp.Obliqu_Stereogra) == PosTyp.Obliqu_Stereogra) delRech += new RechDel(new OStereo(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.Polar_Stereogra) == PosTyp.Polar_Stereogra) delRech += new RechDel(new PolarStereo(zE, epos.Parameter, false).Rech);
                    else if ((epos.Typ & PosTyp.Swissgrid) == PosTyp.Swissgrid) delRech += new RechDel(new Swissgrid(zE, epos.Parameter, false).Rech);

                    delRech += new RechDel(new Trans(zpos.Parameter, false).Rech);
                    break;
            }
        }

        /// <summary>
        /// Berechnen eines einzelnen Punktes. Die Zonenausgabe würde überschrieben.
        /// </summary>
        /// <param name="Daten">Der einzublendende Punkt ab Pos zwei, im ersten Element werden die nutzlosen Zonenangaben zurückgegeben. Das ganze Array hat fünf Elemente.</param>
        /// <param name="offset">Offset einarbeiten.</param>
        /// <param name="nachkomma">Genauigkeit von den Sekungen. -1 für Standard. </param>
        public string Punkt(ref string[] Daten, bool offset, int nachkomma)
        {
            // Offset is set or cleared on each call because steuer keeps its value between calls
            // on the same instance.
            if (offset) steuer |= Steuerung.Offset;
            else if ((steuer & Steuerung.Offset) == Steuerung.Offset) steuer = steuer ^ Steuerung.Offset;

            StringBuilder QZone, Fehler = new StringBuilder();
            // Parse also writes the source zone and any parse errors; the same builders are passed
            // on through the chain.
            double[] input = parse.Parse(Daten, out QZone, ref steuer, ref Fehler);
            delRech(ref input[0], ref input[1], ref input[2], ref Fehler, ref QZone, ref steuer);
            // Daten is replaced by a new array built from the results; errors from every step come
            // back in the return value.
            Daten = tostring.ToString(input, QZone, steuer, nachkomma);
            return Fehler.ToString();
        }

        /// <summary>
        /// Berechnen eines einzelnen Punktes. Die Zielposition wird als double zurückgegeben.
        /// </summary>
        /// <param name="input">Der einzublendende Quellpunkt.</param>
        /// <param name="Daten">Der Zielpunkt, das Array besteht aus fünf Elementen. Sollte die Zielposition überirdische Höhen haben, würde
        /// die Höhe im Element [eins] stehen.</param>
        /// <param name="offset">Offset einarbeiten.</param>
        /// <param name="nachkomma">Genauigkeit von den Sekungen. -1 für Standard.</param>
        public string Punkt(double[] input, out string[] Daten, bool offset, int nachkomma)
        {
            // Numeric input has no zone text, so an empty builder is used as the source zone.
            StringBuilder zone = new StringBuilder();

            if (offset) steuer |= Steuerung.Offset;
            else if ((steuer & Steuerung.Offset) == Steuerung.Offset) steuer = steuer ^ Steuerung.Offset;

            StringBuilder Fehler = new StringBuilder();
            // input is changed in place by the chain, so the caller's array holds the target
            // values after this call.
            delRech(ref input[0], ref input[1], ref input[2], ref Fehler, ref zone, ref steuer);
            Daten = tostring.ToString(input, zone, steuer, nachkomma);
            return Fehler.ToString();
        }

        /// <summary>
        /// Berechnen eines einzelnen Punktes. Die Zielposition wird als double zurückgegeben.
        /// </summary>
        /// <param name="Daten">Der einzublendende Quellpunkt, das Array besteht aus fünf Elementen.</param>
        /// <param name="output">Der Zielpunkt, im ersten Element werden die nutzlosen Zonenangaben zurückgegeben.
        /// Während die Höheninformationen im dritten Element zurückgegeben werden.</param>
        /// <param name="offset">Offset einarbeiten.</param>
        /// <param name="nachkomma">Genauigkeit von den Sekungen. -1 für Standard.</param>
        public string Punkt(string[] Daten, out double[] output, bool offset, int nachkomma)
        {
            if (offset) steuer |= Steuerung.Offset;
            else if ((steuer & Steuerung.Offset) == Steuerung.Offset) steuer = steuer ^ Steuerung.Offset;

            StringBuilder QZone, Fehler = new StringBuilder();

            // Parse creates the output array and the chain then overwrites its first three
            // elements with the target values; no string output is made, so tostring may be null.
            output = parse.Parse(Daten, out QZone, ref steuer, ref Fehler);
            delRech(ref output[0], ref output[1], ref output[2], ref Fehler, ref QZone, ref steuer);

            return Fehler.ToString();
        }

        /// <summary>
        /// Berechnen eines einzelnen Punktes. Die Zielposition wird als double zurückgegeben.
        /// </summary>
        /// <param name="input">Der einzublendende Quellpunkt, das Array besteht aus fünf Elementen.
        /// Der Zielpunkt wird hierrüber zurückgegeben, im ersten Element stehen nutzlose Zoneninformationen.
        /// Sowie im dritten Element die Höheninformationen.</param>
        /// <param name="offset">Offset einarbeiten.</param>
        /// <param name="nachkomma">Genauigkeit von den Sekungen. -1 für Standard.</param>
        public string Punkt(ref double[] input, bool offset, int nachkomma)
        {
            // Same as the other numeric overload, but no string output is made, so it also works
            // when tostring is null.
            StringBuilder zone = new StringBuilder();

            if (offset) steuer |= Steuerung.Offset;
            else if ((steuer & Steuerung.Offset) == Steuerung.Offset) steuer = steuer ^ Steuerung.Offset;

            StringBuilder Fehler = new StringBuilder();
            delRech(ref input[0], ref input[1], ref input[2], ref Fehler, ref zone, ref steuer);
            return Fehler.ToString();
        }
    }
}
