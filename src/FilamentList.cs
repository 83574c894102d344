/*
 * Holds filament profiles in a list and moves them to and from XML. FillFilamentList reads each
 * filament element and passes its four child elements to the GetXxxFromNode helpers. It then
 * appends one Filament built from the results. SaveUserList and SaveFactoryList write the same
 * element and attribute layout back, split by the IsUser flag into two files whose names come from
 * Main.main. The readers and writers must agree on attribute names, so a change on one side needs
 * the same change on the other and in both save methods.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace RalriFen.view
{
    /// <summary>
    /// Extends List&lt;Filament&gt; directly, so callers can also Add, Remove or index it; such
    /// edits raise no event.
    /// </summary>
    public class FilamentList : List<Filament>
    {
        /// <summary>
        /// Raised with a null EventArgs only after a save finishes writing without an exception;
        /// loading and other list edits do not raise it.
        /// </summary>
        public event EventHandler OnListChange;

        /// <summary>
        /// Appends to whatever the list already holds, so loading the same file twice gives
        /// duplicate entries. Any exception is swallowed, whether from a missing file, malformed
        /// XML, or an absent element or attribute. Filaments added before the failure stay, the
        /// rest are dropped, and the caller gets no signal.
        /// </summary>
        public void FillFilamentList(string filename)
        {
            XmlDocument doc = null;
            Filament fl = null;

            try
            {
                doc = new XmlDocument();
                // With no resolver the loader does not fetch external resources, such as DTDs,
                // referenced by the file.
                doc.XmlResolver = null;
                doc.Load(filename);

                // Matches filament elements at any depth, in document order, so list order follows
                // the file.
                foreach (XmlNode flnode in doc.GetElementsByTagName("filament"))
                {
                    uint id = 0x80000000;
                    // A missing id attribute throws here and ends the whole load; text that is not
                    // a valid uint leaves id at 0, since TryParse writes 0 on failure.
                    uint.TryParse(flnode.Attributes["id"].Value, out id);

                    byte pv = 1;
                    // Same rule as id: values outside 0 to 255, such as "300", leave pv at 0.
                    byte.TryParse(flnode.Attributes["profileVersion"].Value, out pv);

                    // If a child element is missing, SelectSingleNode yields null and the helper
                    // throws when reading its attributes, which stops the load.
                    XmlNode parNode = flnode.SelectSingleNode("CommonParams");
                    CommonParams cp = GetCommonParamsFromNode(parNode);

                    parNode = flnode.SelectSingleNode("CoolingParams");
                    CoolingParams cl = GetCoolingParamsFromNode(parNode);

                    parNode = flnode.SelectSingleNode("MechanicParams");
                    MechanicParams mh = GetMechanicParamsFromNode(parNode);

                    parNode = flnode.SelectSingleNode("TemperatureParams");
                    TemperatureParams tm = GetTemperatureParamsFromNode(parNode);

                    // Filament takes the temperature group before the mechanic group, unlike the
                    // order they are read in.
                    fl = new Filament(flnode.Attributes["name"].Value, id, pv, cp, cl, tm, mh);
                    this.Add(fl);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the four CommonParams attributes; every one must be present or the Value access
        /// throws. Unparseable or out-of-range text gives 0 for that field. The constructor takes
        /// price second and flowrate third, so firstLH="100" flowrate="95" price="20" zHop="0"
        /// becomes CommonParams(100, 20, 95, 0).
        /// </summary>
        private CommonParams GetCommonParamsFromNode(XmlNode node)
        {
            byte firstLH = 100;
            byte flowrate = 100;
            ushort price = 0;
            byte zHop = 0;

            byte.TryParse(node.Attributes["firstLH"].Value, out firstLH);
            byte.TryParse(node.Attributes["flowrate"].Value, out flowrate);
            ushort.TryParse(node.Attributes["price"].Value, out price);
            byte.TryParse(node.Attributes["zHop"].Value, out zHop);

            return new CommonParams(firstLH, price, flowrate, zHop);
        }

        /// <summary>
        /// Same rules as the common group. The constructor order runs coolModelK, coolBoxK,
        /// circBoxK, minLayerTime, the reverse of the first three reads.
        /// </summary>
        private CoolingParams GetCoolingParamsFromNode(XmlNode node)
        {
            byte circBoxK = 50;
            byte coolBoxK = 0;
            byte coolModelK = 0;
            byte minLayerTime = 0;
            
            byte.TryParse(node.Attributes["circBoxK"].Value, out circBoxK);
            byte.TryParse(node.Attributes["coolBoxK"].Value, out coolBoxK);
            byte.TryParse(node.Attributes["coolModelK"].Value, out coolModelK);
            byte.TryParse(node.Attributes["minLayerTime"].Value, out minLayerTime);
            
            return new CoolingParams(coolModelK, coolBoxK, circBoxK, minLayerTime);
        }

        /// <summary>
        /// All seven attributes are required. The constructor takes the four speeds first (extr,
        /// purge, retr, unretr) and then the three lengths, so argument positions do not match the
        /// read order.
        /// </summary>
        private MechanicParams GetMechanicParamsFromNode(XmlNode node)
        {
            byte extrSpeed = 2;
            byte purgeLen = 2;
            byte purgeSpeed = 2;
            byte retrLen = 1;
            byte retrSpeed = 20;
            byte unretrLen = 1;
            byte unretrSpeed = 20;

            byte.TryParse(node.Attributes["extrSpeed"].Value, out extrSpeed);
            byte.TryParse(node.Attributes["purgeLen"].Value, out purgeLen);
            byte.TryParse(node.Attributes["purgeSpeed"].Value, out purgeSpeed);
            byte.TryParse(node.Attributes["retrLen"].Value, out retrLen);
            byte.TryParse(node.Attributes["retrSpeed"].Value, out retrSpeed);
            byte.TryParse(node.Attributes["unretrLen"].Value, out unretrLen);
            byte.TryParse(node.Attributes["unretrSpeed"].Value, out unretrSpeed);

            return new MechanicParams(extrSpeed, purgeSpeed, retrSpeed, unretrSpeed, purgeLen, retrLen, unretrLen);
        }

        /// <summary>
        /// Five attributes are required; coolTemp and coolTime are optional, so files that lack
        /// them still load.
        /// </summary>
        private TemperatureParams GetTemperatureParamsFromNode(XmlNode node)
        {
            ushort extrT = 200;
            ushort extractT = 100;
            byte bdT = 0;
            byte bxT = 0;
            byte radMaxT = 50;
            ushort coolTemp = 100;
            ushort coolTime = 0;

            byte.TryParse(node.Attributes["bdT"].Value, out bdT);
            byte.TryParse(node.Attributes["bxT"].Value, out bxT);
            ushort.TryParse(node.Attributes["extractT"].Value, out extractT);
            ushort.TryParse(node.Attributes["extrT"].Value, out extrT);
            byte.TryParse(node.Attributes["radMaxT"].Value, out radMaxT);
            // When the attribute is absent the preset 100 stands; when present but unparseable it
            // becomes 0.
            if (node.Attributes["coolTemp"] != null)
                ushort.TryParse(node.Attributes["coolTemp"].Value, out coolTemp);
            // Absent or unparseable, coolTime ends up 0 either way.
            if (node.Attributes["coolTime"] != null)
                ushort.TryParse(node.Attributes["coolTime"].Value, out coolTime);

            return new TemperatureParams(extrT, bdT, bxT, radMaxT, extractT, coolTemp, coolTime);
        }

        /// <summary>
        /// Linear search that returns the first filament whose Name equals the argument under
        /// ordinal, case-sensitive comparison, or null if none does. With duplicate names, later
        /// entries are never returned.
        /// </summary>
        public Filament GetFilament(string Name)
        {
            Filament fl = null;
            foreach (Filament f in this)
                if (f.Name == Name)
                {
                    fl = f;
                    break;
                }

            return fl;
        }

        /// <summary>
        /// Same match rule as GetFilament but returns the position, or -1 when absent. Example:
        /// names A, B, C and argument "C": j counts 0, 1, then the match at j = 2 sets index to 2.
        /// </summary>
        public int GetFilamentIndex(string Name)
        {
            int index = -1;
            int j = 0;
            foreach (Filament f in this)
            {
                if (f.Name == Name)
                {
                    index = j;
                    break;
                }
                j++;
            }

            return index;
        }

        /// <summary>
        /// Rewrites the user file with only the filaments whose IsUser is true; factory entries in
        /// the list are left out. Exceptions from creating or writing the file propagate after
        /// finally closes the writer, and then no event is raised.
        /// </summary>
        public void SaveUserList()
        {
            XmlWriter writer = null;
            try
            {
                // XmlWriter.Create on a path creates or overwrites the file, so the previous
                // contents are replaced.
                writer = XmlWriter.Create(Main.main.userFilamentFileName);
                writer.WriteStartElement("filaments");

                foreach (Filament f in this)
                    if (f.IsUser)
                    {
                        #region FilamentXML
                        // Attribute names here must match those read in FillFilamentList and its
                        // helpers, and this block is repeated in SaveFactoryList.
                        writer.WriteStartElement("filament");

                        writer.WriteAttributeString("name", f.Name);
                        writer.WriteAttributeString("id", f.ID.ToString());
                        writer.WriteAttributeString("profileVersion", f.ProfileVersion.ToString());

                        writer.WriteStartElement("CommonParams");

                        writer.WriteAttributeString("firstLH", f.CommonParams.FirstLayerHeight.ToString());
                        writer.WriteAttributeString("flowrate", f.CommonParams.Flowrate.ToString());
                        writer.WriteAttributeString("price", f.CommonParams.Price.ToString());
                        writer.WriteAttributeString("zHop", f.CommonParams.ZHop.ToString());

                        writer.WriteEndElement();

                        writer.WriteStartElement("CoolingParams");

                        writer.WriteAttributeString("circBoxK", f.CoolingParams.CirculationBoxKoeff.ToString());
                        writer.WriteAttributeString("coolBoxK", f.CoolingParams.CoolBoxKoeff.ToString());
                        writer.WriteAttributeString("coolModelK", f.CoolingParams.CoolModelKoeff.ToString());
                        writer.WriteAttributeString("minLayerTime", f.CoolingParams.MinLayerTime.ToString());

                        writer.WriteEndElement();

                        writer.WriteStartElement("MechanicParams");

                        writer.WriteAttributeString("extrSpeed", f.MechanicParams.ExtractSpeed.ToString());
                        writer.WriteAttributeString("purgeLen", f.MechanicParams.PurgeLength.ToString());
                        writer.WriteAttributeString("purgeSpeed", f.MechanicParams.PurgeSpeed.ToString());
                        writer.WriteAttributeString("retrLen", f.MechanicParams.RetractLength.ToString());
                        writer.WriteAttributeString("retrSpeed", f.MechanicParams.RetractSpeed.ToString());
                        writer.WriteAttributeString("unretrLen", f.MechanicParams.UnretractLength.ToString());
                        writer.WriteAttributeString("unretrSpeed", f.MechanicParams.UnretractSpeed.ToString());

                        writer.WriteEndElement();

                        writer.WriteStartElement("TemperatureParams");

                        writer.WriteAttributeString("bdT", f.TemperatureParams.BedTemp.ToString());
                        writer.WriteAttributeString("bxT", f.TemperatureParams.BoxTemp.ToString());
                        writer.WriteAttributeString("extractT", f.TemperatureParams.ExtractTemp.ToString());
                        writer.WriteAttributeString("extrT", f.TemperatureParams.ExtrTemp.ToString());
                        writer.WriteAttributeString("radMaxT", f.TemperatureParams.RadiatorMaxTemp.ToString());
                        // coolTemp and coolTime are always written, though the reader treats them
                        // as optional.
                        writer.WriteAttributeString("coolTemp", f.TemperatureParams.CoolTemp.ToString());
                        writer.WriteAttributeString("coolTime", f.TemperatureParams.CoolTime.ToString());

                        writer.WriteEndElement();

                        // Closes the filament element; the ends above close each parameter group,
                        // and every start must pair with an end for the nesting to match what the
                        // reader expects.
                        writer.WriteEndElement();

                        #endregion
                    }

                // Closes the root filaments element; with no user filaments the file holds just an
                // empty root.
                writer.WriteEndElement();
                // Flush and Close push buffered output to the file before listeners are told, so a
                // handler that rereads the file sees the new content.
                writer.Flush();
                writer.Close();

                // Checked for null because an event with no subscribers is null.
                if (OnListChange != null)
                    OnListChange(this, null);
            }
            finally
            {
                // Closes the writer when an exception skipped the Close in the try block.
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Mirror of SaveUserList for filaments whose IsUser is false, written to the factory file
        /// name; between them the two saves write every filament exactly once.
        /// </summary>
        public void SaveFactoryList()
        {
            XmlWriter writer = null;
            try
            {
                writer = XmlWriter.Create(Main.main.factoryFilamentFileName);
                writer.WriteStartElement("filaments");

                foreach (Filament f in this)
                    if (!f.IsUser)
                    {
                        #region FilamentXML
                        writer.WriteStartElement("filament");

                        writer.WriteAttributeString("name", f.Name);
                        writer.WriteAttributeString("id", f.ID.ToString());
                        writer.WriteAttributeString("profileVersion", f.ProfileVersion.ToString());

                        writer.WriteStartElement("CommonParams");

                        writer.WriteAttributeString("firstLH", f.CommonParams.FirstLayerHeight.ToString());
                        writer.WriteAttributeString("flowrate", f.CommonParams.Flowrate.ToString());
                        writer.WriteAttributeString("price", f.CommonParams.Price.ToString());
                        writer.WriteAttributeString("zHop", f.CommonParams.ZHop.ToString());

                        writer.WriteEndElement();

                        writer.WriteStartElement("CoolingParams");

                        writer.WriteAttributeString("circBoxK", f.CoolingParams.CirculationBoxKoeff.ToString());
                        writer.WriteAttributeString("coolBoxK", f.CoolingParams.CoolBoxKoeff.ToString());
                        writer.WriteAttributeString("coolModelK", f.CoolingParams.CoolModelKoeff.ToString());
                        writer.WriteAttributeString("minLayerTime", f.CoolingParams.MinLayerTime.ToString());

                        writer.WriteEndElement();

                        writer.WriteStartElement("MechanicParams");

                        writer.WriteAttributeString("extrSpeed", f.MechanicParams.ExtractSpeed.ToString());
                        writer.WriteAttributeString("purgeLen", f.MechanicParams.PurgeLength.ToString());
                        writer.WriteAttributeString("purgeSpeed", f.MechanicParams.PurgeSpeed.ToString());
                        writer.WriteAttributeString("retrLen", f.MechanicParams.RetractLength.ToString());
                        writer.WriteAttributeString("retrSpeed", f.MechanicParams.RetractSpeed.ToString());
                        writer.WriteAttributeString("unretrLen", f.MechanicParams.UnretractLength.ToString());
                        writer.WriteAttributeString("unretrSpeed", f.MechanicParams.UnretractSpeed.ToString());

                        writer.WriteEndElement();

                        writer.WriteStartElement("TemperatureParams");

                        writer.WriteAttributeString("bdT", f.TemperatureParams.BedTemp.ToString());
                        writer.WriteAttributeString("bxT", f.TemperatureParams.BoxTemp.ToString());
                        writer.WriteAttributeString("extractT", f.TemperatureParams.ExtractTemp.ToString());
                        writer.WriteAttributeString("extrT", f.TemperatureParams.ExtrTemp.ToString());
                        writer.WriteAttributeString("radMaxT", f.TemperatureParams.RadiatorMaxTemp.ToString());
                        writer.WriteAttributeString("coolTemp", f.TemperatureParams.CoolTemp.ToString());
                        writer.WriteAttributeString("coolTime", f.TemperatureParams.CoolTime.ToString());

                        writer.WriteEndElement();

                        writer.WriteEndElement();

                        #endregion
                    }

                // As in SaveUserList, a list with no factory filaments produces a file with only
                // the empty root element.
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();

                if (OnListChange != null)
                    OnListChange(this, null);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }
    }
}
