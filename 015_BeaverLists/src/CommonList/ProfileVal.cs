/*
 * Keeps the settings of one profile, named A to F, that resize cross sections and round lengths,
 * and moves them to and from an XML node named after the profile type through XmlManager. Both
 * AdjustCrossSection overloads take a width and height, either from a RowDataCollection's fields
 * or from a RowData's "Width" and "Hight" slots. They pass these through AdjustValues87, which
 * applies mWidParam and mHiParam edge by edge using RoundValUp and RoundValDown, and write the
 * results back. RoundLen rounds a single length up to a multiple of 50 or 100. The name
 * constructor sets mOptiTyp before ReadValuesFromXml, since reading and SaveToXmlRoot both find
 * their node by that type's name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BeaverLists.Starting;

namespace BeaverLists.CommonList
{
    /// <summary>
    /// the parameters for calculation of cross section sizes, preferred lengths and a flag for
    /// a proper length choice
    /// belongs to a ProjektModes object
    /// </summary>
    public class ProfileVal
    {
        /// object to the ListProjekt i.e. is data of the project
        private ListProjekt mProj;

        /// type of the calculation style
        public eOptiProfile mOptiTyp; 
        /// metric, imperial...
        public eMeasureSystem mSys;
        /// flag for rounding the measured cross section size
        public bool mbRoundCross;
        /// flag for rounding the ordered length
        public bool mbOrderFullLen;
        /// flag for rounding the length
        public bool mbRoundLen;

        /// <summary>
        /// Chooses how RoundLen rounds: none leaves lengths untouched, fullUp raises them to the
        /// next multiple of 100, and any other type raises them to the next multiple of 50; lengths
        /// already on such a multiple stay. ReadValuesFromXml overwrites it from the rLTyp
        /// attribute.
        /// </summary>
        public eRoundTyp mRoundLenTyp = eRoundTyp.fullUp;
        /// additional length for trimming cut off
        public double mdAddition;
        /// six preferred lengths....
        public List<double> mdPreferedLenList = new List<double>();
        /// sample (desired lenth) < cutoff
        public double mdCutMax = 50; 
        /// the minimum order length
        public double mdMinOrder = 600;
        /// the length step. if zero, use preferred lengths else this lengh is added until climb out of ordered len
        public double mdStepVal = 100; 
        /// name of the profile...
        public string mName = "A";
        /// max measure tolerance

        public double mdMaxBlend;

        /// <summary>
        /// Sizing rules for the width edge and the height edge, applied separately by
        /// AdjustValues87; until ReadValuesFromXml fills them they hold the default eRoundTyp value
        /// and a fix of 0.
        /// </summary>
        public ProfilCrossParam mWidParam = new ProfilCrossParam();
        public ProfilCrossParam mHiParam = new ProfilCrossParam();

        /// <summary>
        /// Fills six zero preferred lengths so that indices 0 to 5 exist for ReadValuesFromXml and
        /// SaveToXmlRoot; mOptiTyp keeps its default value here.
        /// </summary>
        public ProfileVal(ListProjekt proj)
        {
            mProj = proj;
            mdPreferedLenList.Add(0);
            mdPreferedLenList.Add(0);
            mdPreferedLenList.Add(0);
            mdPreferedLenList.Add(0);
            mdPreferedLenList.Add(0);
            mdPreferedLenList.Add(0);
        }
        //
        // reads the values in this object from node in xml document 
        // with name
        public ProfileVal(string name, XmlManager xman)
        {
            // mOptiTyp has to be set first, because ReadValuesFromXml finds its node by
            // mOptiTyp.ToString(); a name other than A to F gives Nil, and the node is then looked
            // up under that name. mProj stays null on this path.
            mOptiTyp = SetType(name);
            mName = name;
            // The preferred length list is still empty at this point, so ReadValuesFromXml adds
            // the six slots itself before filling them.
            ReadValuesFromXml(xman);
        }

        /// <summary>
        /// takes row data and adjusts the cross section according to
        /// the setting in this ProfileVal
        /// </summary>
        /// <param name="coll"></param>
        /// <returns></returns>
        public bool AdjustCrossSection(RowDataCollection coll )
        {
            try
            {
                // A null collection is reported as false and nothing is changed.
                if (coll == null)
                {
                    return false;
                }

                // cross section
                double w = coll.mWid;
                double h = coll.mHi;

                // Works on local copies, so the collection's mWid and mHi change only after
                // AdjustValues87 has returned.
                AdjustValues87(ref w, ref h);


                // put in container
                coll.mWid = w;
                coll.mHi = h;

                return true;
            }
            catch (Exception exc)
            {
                // Any exception ends here, and the method returns whatever
                // ListError.AddErrorToList gives back.
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// rounds the length as for the settings in this ProfileVal, trims cut off
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public double RoundLen(double len)
        {
            try
            {
                if (mRoundLenTyp == eRoundTyp.none)
                {
                    return len;
                }
 
                // The length is handled in units of 100 as a decimal: for 437, cm is 4.37, nat is
                // 4 and rst is 0.37. Decimal.ToInt32 truncates toward zero and throws beyond int
                // range, which lands in the catch and returns len unchanged.
                decimal cm = (decimal)(len / 100);
                double val = Decimal.ToDouble(cm);
                int nat = Math.Abs(Decimal.ToInt32(cm));
                decimal rst = cm - nat;

                                // Whole multiples of 100, within 0.0001 of a unit, come back as
                                // given. For a negative length nat is made positive, so rst goes
                                // negative and this branch also returns the length untouched; for
                                // -437, rst is -8.37.
                                if (((double)rst <= 0.0001))
                {
                    return len;
                }

                // An exact half such as 450 goes up to 500 only for fullUp; any other type keeps
                // 450.
                if (Math.Abs((double)rst - 0.5) < 0.0001)
                {
                    if (mRoundLenTyp == eRoundTyp.fullUp)
                    {
                        val = nat + 1;
                    }
                    else
                    {
                        return len;
                    }
                }

                // A fraction above one half always goes to the next whole unit, so 480 gives 500.
                // Below one half, fullUp still goes up (437 gives 500) while the other types stop
                // at the half (437 gives 450).
                if (Math.Abs((double)rst) > 0.5)
                {
                    val = nat + 1;
                }
                else
                {
                    if (mRoundLenTyp == eRoundTyp.fullUp)
                    {
                        val = nat + 1;
                    }
                    else
                    {
                        val = nat + 0.5;
                    }
                }
                // Scales the unit count back by 100.
                return val * 100;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return len;
            }
        }

        /// <summary>
        /// adjusts the cross section of a single row data object, rD may be null
        /// </summary>

        public bool AdjustCrossSection(RowData rD)
        {
            try
            {
                // A null row is reported as false.
                if (rD == null)
                {
                    return false;
                }
                // cross section
                double w = (double)rD.GetSingleVal("Width");
                // Both slots are unboxed to double. A slot that is null or holds another type
                // throws into the catch before anything is written, leaving the row unchanged.
                double h = (double)rD.GetSingleVal("Hight");
                // adjust the values by settings
                AdjustValues87(ref w, ref h);

                // back to row value
                SetRowValues(w, h, rD);

                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Resizes both edges independently. fix, and any value without its own case, adds mdFix,
        /// so a negative fix shrinks the edge; the rounding cases ignore mdFix. With halfUp a width
        /// of 12.3 becomes 12.5, and with fullDown it becomes 12.
        /// </summary>
        public void AdjustValues87(ref double wid, ref double hi)
        {
            
            try
            {
                switch (mWidParam.mUpDownFix)
                {
                    case eRoundTyp.fix: wid = wid + mWidParam.mdFix;
                        break;
                    case eRoundTyp.fullUp: wid = RoundValUp(wid, true);
                        break;
                    case eRoundTyp.halfUp: wid = RoundValUp(wid, false);
                        break;
                    case eRoundTyp.fullDown: wid = RoundValDown(wid, true);
                        break;
                    case eRoundTyp.halfDown: wid = RoundValDown(wid, false);
                        break;
                    default: wid = wid + mWidParam.mdFix;
                        break;
                }

                // The height gets the same treatment from its own parameters, so width and height
                // may be sized differently.
                switch (mHiParam.mUpDownFix)
                {
                    case eRoundTyp.fix: hi = hi + mHiParam.mdFix;
                        break;
                    case eRoundTyp.fullUp: hi = RoundValUp(hi, true);
                        break;
                    case eRoundTyp.halfUp: hi = RoundValUp(hi, false);
                        break;
                    case eRoundTyp.fullDown: hi = RoundValDown(hi, true);
                        break;
                    case eRoundTyp.halfDown: hi = RoundValDown(hi, false);      
                        break;
                    default: hi = hi + mHiParam.mdFix;
                        break;
                }
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// I insert the cross section values into rowdata
        /// </summary>
        private void SetRowValues(double wid, double hi, RowData rD)
        {
            
            // SetSingleVal stores these only because they arrive boxed as double; the numeric
            // slots silently ignore values of any other type.
            rD.SetSingleVal("Width",wid);
            rD.SetSingleVal("Hight", hi);

        }


        /// <summary>
        /// Raises val to the next whole number, or, with toFull false, to the next multiple of 0.5.
        /// Whole numbers, and exact halves when toFull is false, come back unchanged. The cast to
        /// long drops the fraction, so for 12.3 vT is 12 and dif is 0.3: toFull gives 13, otherwise
        /// 12.5; for 12.7 the loop steps from 12.5 to 13.
        /// </summary>
        private double RoundValUp(double val, bool toFull)
        {
            try
            {
                long vT = (long)val;
                                double dif = val -vT;

                if (dif == 0)
                {
                    return val;
                }

                if (toFull)
                {
                    return vT + 1;
                }

                // An exact half already sits on the half step.
                if (dif == 0.5 )
                {
                    return val;
                }

                double half = 0.5;
                double retVal = vT + half;
                // Starts at vT + 0.5 and adds half steps until the result is no longer below val.
                while (retVal < val)
                {
                    retVal += half;
                }
                return retVal;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return val;
            }
            
        }

        /// <summary>
        /// Lowers val to the whole number below, or, with toFull false, to the multiple of 0.5
        /// below. Whole numbers, and exact halves on the half path, stay. For 12.3, toFull gives
        /// 12, and the half path starts at 12.5 and steps once to 12; for 12.7 it keeps 12.5.
        /// </summary>
        private double RoundValDown(double val, bool toFull)
        {
            try
            {
                long vT = (long)val;
                double dif = val -  vT;

                if (dif == 0)
                {
                    return val;
                }

                if (toFull)
                    return vT;

                if (dif == 0.5)
                {
                    return val;
                }

                double half = 0.5;
                // Starts from vT + 0.5 and steps down by halves until the result is not above val.
                double retVal = vT + 1 - half;
                while (retVal > val)
                {
                    retVal -= half;
                }
                return retVal;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return val;
            }
        }

        //
        /// <summary>
        /// reads all OptiProfilValues from the xml document
        /// </summary>
        /// <returns></returns>
        public bool ReadValuesFromXml(XmlManager xman)
        {
            try
            {
                // The node is found by the profile type's name. A missing node, or one without
                // attributes, gives false with nothing changed.
                XmlNode myNode = xman.GetNamedNode(mOptiTyp.ToString());
                if (myNode == null || myNode.Attributes == null)
                {
                    return false;
                }

                #region values
                //~ name="A" rCross="0" prefL1="2400" prefL2="3300" prefL3="4200" prefL4="4800" minO="600" cutOff="30" useFull="0" rndLen="0" step="100" cut="0" filR="1" modL="1" delR="1" planT="1" gleicheProof = "0"
                if (mdPreferedLenList.Count == 0)
                {
                    // A ProfileVal built from a name starts with an empty list, so the six slots
                    // are created here before the indexed assignments below.
                    mdPreferedLenList.Add(0);
                    mdPreferedLenList.Add(0);
                    mdPreferedLenList.Add(0);
                    mdPreferedLenList.Add(0);
                    mdPreferedLenList.Add(0);
                    mdPreferedLenList.Add(0);
                }

                // prefL1 to prefL6 fill slots 0 to 5 in order; SaveToXmlRoot writes them back
                // under the same names.
                mdPreferedLenList[0] = xman.GetNamedDoubleFromAttributes(myNode, "prefL1");
                mdPreferedLenList[1] = xman.GetNamedDoubleFromAttributes(myNode, "prefL2");
                mdPreferedLenList[2] = xman.GetNamedDoubleFromAttributes(myNode, "prefL3");
                mdPreferedLenList[3] = xman.GetNamedDoubleFromAttributes(myNode, "prefL4");
                mdPreferedLenList[4] = xman.GetNamedDoubleFromAttributes(myNode, "prefL5");
                mdPreferedLenList[5] = xman.GetNamedDoubleFromAttributes(myNode, "prefL6");
                mdMinOrder = xman.GetNamedDoubleFromAttributes(myNode, "minO");
                mdCutMax = xman.GetNamedDoubleFromAttributes(myNode, "cutOff");
                mdStepVal = xman.GetNamedDoubleFromAttributes(myNode, "step");

                // Flags are read as booleans; SaveToXmlRoot writes them as 0 or 1.
                mbOrderFullLen = xman.GetNamedBoolFromAttributes(myNode, "useFull");
                mbRoundCross = xman.GetNamedBoolFromAttributes(myNode, "rCross");
                mbRoundLen = xman.GetNamedBoolFromAttributes(myNode, "rndLen");
                mdAddition = xman.GetNamedDoubleFromAttributes(myNode, "add");
                mdMaxBlend = xman.GetNamedDoubleFromAttributes(myNode, "blend");
                
                // The edge settings live in the crossW and crossH child nodes. When either is
                // missing the method returns false, but the profile values above have already been
                // overwritten.
                XmlNode wNode = myNode.SelectSingleNode("crossW");
                XmlNode hNode = myNode.SelectSingleNode("crossH");
                if (wNode == null || wNode.Attributes == null || hNode == null || hNode.Attributes == null)
                {
                    return false;
                }
                // A negative sec is clamped to 0 before the cast. Larger numbers are cast as they
                // are, and a value without its own case in AdjustValues87 falls to the default
                // branch, which adds mdFix.
                int csec = xman.GetNamedIntFromAttributes(wNode, "sec");
                if (csec < 0)
                {
                    csec = 0;
                }
                mWidParam.mUpDownFix = (eRoundTyp)csec;
                mWidParam.mdFix = xman.GetNamedDoubleFromAttributes(wNode,"fxVal");


                csec = xman.GetNamedIntFromAttributes(hNode, "sec");
                if (csec < 0)
                {
                    csec = 0;
                }
                mHiParam.mUpDownFix = (eRoundTyp)csec;
                mHiParam.mdFix = xman.GetNamedDoubleFromAttributes(hNode, "fxVal");

                // keep the inserted xml order! independent of eRound...
                int t = xman.GetNamedIntFromAttributes(myNode, "rLTyp");
                // A negative length rounding type is clamped to 0, as for the edges.
                if (t < 0)
                {
                    t = 0;
                }
                mRoundLenTyp = (eRoundTyp) t;
                // sys also still independent of EMeasureSys...
                string s = xman.GetNamedStringFromAttributes(myNode, "sys");
                // An absent or empty sys keeps the current mSys; unknown text maps to metric
                // through EnumMeasurSystemFromString.
                if (s != null && s.Length > 0)
                {
                    mSys = EnumMeasurSystemFromString(s);
                }
                #endregion
                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Saves in xml circumvents the linkage
        /// </summary>
        /// <returns></returns>
        public bool SaveToXmlRoot(XmlManager xman)
        {
            try
            {
                // Writes into the existing node for mOptiTyp; no node is created, so a missing one
                // gives false.
                XmlNode n = xman.GetNamedNode(mOptiTyp.ToString());
                if (n == null || n.Attributes == null)
                {
                    return false;
                }
                #region distribute values
                //type="A" name="A" rCross="0" prefL1="2400" prefL2="3300" prefL3="4200" prefL4="4800" minO="600" cutOff="30" useFull="0" rndLen="0" step="100" sys="metric" rLTyp="0"

                string[] attribNames = {"name", "rCross", "prefL1", "prefL2", "prefL3", "prefL4",
                    "prefL5","prefL6","minO", "cutOff", "useFull", "rndLen","step" ,
                     "sys","rLTyp", "add", "blend"};


                // Flags go out as 0 or 1, which ReadValuesFromXml reads back as booleans.
                int isCrossRound = 0;
                int useFull = 0;
                int roundLen = 0;
                if (mbRoundCross)
                {
                    isCrossRound = 1;
                }
                if (mbOrderFullLen)
                {
                    useFull = 1;
                }
                if (mbRoundLen)
                {
                    roundLen = 1;
                }

                // The rounding type is written as its integer value, matching the cast on reading.
                int roundLenType = (int) mRoundLenTyp;

                // The name attribute joins the type and the first preferred length, for example "A
                // 2400"; ReadValuesFromXml does not read it back.
                string valName = mOptiTyp.ToString() + " " + mdPreferedLenList[0].ToString();
                // The values must keep the same order and count as attribNames, 17 entries each,
                // since the two arrays are passed side by side. Numbers are turned into text by
                // ToString under the current culture.
                string[] attribVals = { valName,
                isCrossRound.ToString(), 
                mdPreferedLenList[0].ToString(),
                mdPreferedLenList[1].ToString(), 
                mdPreferedLenList[2].ToString(),
                mdPreferedLenList[3].ToString(),
                mdPreferedLenList[4].ToString(), 
                mdPreferedLenList[5].ToString(),
                mdMinOrder.ToString(),
                mdCutMax.ToString(),
                 useFull.ToString(),
                roundLen.ToString(), mdStepVal.ToString(),
                mSys.ToString(), 
                roundLenType.ToString(),
                mdAddition.ToString(), 
                mdMaxBlend.ToString(),
 };

 
                xman.ChangeAttributeValues(n, attribNames, attribVals);
                // The edge nodes are checked only after the profile attributes have been written,
                // so a false return here leaves those changes in the node.
                XmlNode wNode = n.SelectSingleNode("crossW");
                XmlNode hNode = n.SelectSingleNode("crossH");
                if (wNode == null || wNode.Attributes == null ||
                    hNode == null || hNode.Attributes == null)
                {
                    return false;
                }

                // Each edge's rounding type is written as its integer and its fix value as text,
                // mirroring ReadValuesFromXml.
                int csec = (int)mWidParam.mUpDownFix;
                xman.ChangeAttributeValue(wNode, "sec", csec.ToString());
                xman.ChangeAttributeValue(wNode, "fxVal", mWidParam.mdFix.ToString());

                csec = (int)mHiParam.mUpDownFix;
                xman.ChangeAttributeValue(hNode, "sec", csec.ToString());
                xman.ChangeAttributeValue(hNode, "fxVal", mHiParam.mdFix.ToString());

                #endregion

                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Matches the exact, case-sensitive names A to F; anything else, null included, gives Nil.
        /// </summary>
        private eOptiProfile SetType(string name)
        {
            eOptiProfile val = eOptiProfile.Nil;
            switch (name)
            {
                case "A": return eOptiProfile.A;
                case "B": return eOptiProfile.B;
                case "C": return eOptiProfile.C;
                case "D": return eOptiProfile.D;
                case "E": return eOptiProfile.E;
                case "F": return eOptiProfile.F;
            }
            return val;
        }

        /// <summary>
        /// Case-sensitive match of the text SaveToXmlRoot writes through mSys.ToString(); anything
        /// not recognised falls back to metric.
        /// </summary>
        public eMeasureSystem EnumMeasurSystemFromString(string name)
        {
            if (name == "metric" )
            {
                return eMeasureSystem.metric;
            }
            if( name == "imperial")
            {
                return eMeasureSystem.imperial;
            }
            if (name == "us")
            {
                return eMeasureSystem.us;
            }
            return eMeasureSystem.metric;
        }
    }
}
