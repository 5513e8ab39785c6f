/*
 * Holds the parameters for one wall layer and converts them to and from text stored under the
 * "LogParam" attribute of tree nodes. One record is 13 fields joined by ';', and records for
 * several layers are joined by ':'. Writing goes WriteParamIntoTree, then GetLogcabinParamString,
 * then NODE_AttribSet. Reading goes GetLogApertureParamsFromTree, then InitParamsFromString, then
 * InitparamsFromStringArray. A node must be made current with NODE_SetAsCurrent before its
 * attributes, name or layer number are read or set. Most failures are logged through
 * Globals.AddError and then reported to the caller as null, false or an empty string.
 */
using System;
using System.Text;
using MCppLink;
using VelveRix;
using BeaverDll.Common;
using IHrbWall = VelveRix.IHrbWall;
using SeldeNia.HrbWalls;

namespace SeldeNia.HrbWalls
{
    /// <summary>
    /// Adds a layer name and a layer number to the inherited min depth, saw-cut and slideway
    /// values. Together they make up the thirteen fields of one text record.
    /// </summary>
    [Serializable]
    public class LogcabinApertureParam : LogcabinApertureParamW
    {
        /// <summary>
        /// Stays -1 until a constructor, a parser or one of the wall readers sets it.
        /// GetLogcabinApertureParamString rejects numbers below 1.
        /// </summary>
        public int mLayerIndexInWall = -1;
        public string mLayerName = "";

        public LogcabinApertureParam()
        {
        }

        public LogcabinApertureParam(LogcabinApertureParamW p,string layerName,int wallLayerNumber)
        {
            // Pairs the three inherited values of p with one layer. m_Slideways is taken through
            // Clone() rather than by assigning p's member. GetLogcabinApertureParamString uses
            // this constructor to stamp one parameter set onto each layer.
            mLayerIndexInWall = wallLayerNumber;
            mLayerName = layerName;
            this.m_dMinDepth = p.m_dMinDepth;
            this.m_lPlaceSawCut = p.m_lPlaceSawCut;
            this.m_Slideways = p.m_Slideways.Clone();
        }
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public LogcabinApertureParam CloneParam()
        {
            // Copies the same five members as the layer constructor, again calling Clone() for
            // m_Slideways.
            LogcabinApertureParam cloneObj = new LogcabinApertureParam();
            cloneObj.mLayerIndexInWall = this.mLayerIndexInWall;
            cloneObj.mLayerName = this.mLayerName;
            cloneObj.m_dMinDepth = this.m_dMinDepth;
            cloneObj.m_lPlaceSawCut = this.m_lPlaceSawCut;
            cloneObj.m_Slideways = this.m_Slideways.Clone();
            return cloneObj;
        }

        public bool InitParamsFromString(string param)
        {
            // Text under 24 characters is rejected before splitting. The whole string is treated
            // as one record, so a ':'-joined list must be split first, as
            // GetLogApertureParamsFromTree does.
            if (param == null || param.Length < 24)
                return false;

            string[] splitStr = param.Split(';');
            return InitparamsFromStringArray(splitStr);
        }

        public bool InitParamsFromStringArray(string[] splitObjs, int index)
        {
            if (splitObjs == null || index >= splitObjs.Length)
                return false;
            // Picks record number index from an array of records, such as the result of splitting
            // on ':', and splits that record into its fields.
            string[] splitStr = splitObjs[index].Split(';');
            return InitparamsFromStringArray(splitStr);
        }
        public bool InitparamsFromStringArray(string[] splitParas)
        {
            try
            {
                // Fields are read by fixed position, and any beyond the thirteenth are ignored.
                // Because each member is assigned in turn, a parse failure partway through leaves
                // the earlier members updated and the later ones unchanged. The exception is then
                // logged and false is returned.
                if (splitParas == null || splitParas.Length < 13)
                    return false;
                this.mLayerName = splitParas[0];
                this.mLayerIndexInWall = int.Parse(splitParas[1]);
                // double.Parse, int.Parse and bool.Parse use the current culture, as do the
                // StringBuilder.Append calls that write these fields. bool.Parse accepts the
                // "True"/"False" text those calls produce.
                this.m_dMinDepth = double.Parse(splitParas[2]);
                this.m_lPlaceSawCut = int.Parse(splitParas[3]);
                this.m_Slideways.m_MatName = (splitParas[4]);
                this.m_Slideways.m_OnLeftSide = bool.Parse(splitParas[5]);
                this.m_Slideways.m_OnRightSide = bool.Parse(splitParas[6]);
                this.m_Slideways.m_OverhangBottom = double.Parse(splitParas[7]);
                this.m_Slideways.m_OverhangTop = double.Parse(splitParas[8]);
                this.m_Slideways.m_Rabbet = double.Parse(splitParas[9]);
                this.m_Slideways.m_SizeY = double.Parse(splitParas[10]);
                this.m_Slideways.m_SizeZ = double.Parse(splitParas[11]);
                this.m_Slideways.m_IsFrontWork = bool.Parse(splitParas[12]);
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        public static void SetMemberFromTreeLayer(NCTreeStructW tree, int layerID, LogcabinApertureParam ae)
        {
            // The node is made current before ae is checked. On any early return, ae keeps its
            // previous values.
            if (tree == null || !tree.NODE_SetAsCurrent(layerID) || ae == null) return;

            AttributeW at = tree.NODE_AttribGet("LogParam");
            if (at == null) return;

            // The attribute is split on ';' only, so it is read as a single record.
            string[] members = at.cVal.Split(new char[] { ';' });

            // SetMembers neither checks the length nor catches exceptions. Fewer than 13 entries,
            // or text that does not parse, throws out of this method.
            ae.SetMembers(members);

        }

        /// <summary>
        /// Joins the records with ':', in the same layout as GetLogcabinParamString. For example,
        /// two params give "rec1:rec2". A null or empty array gives "".
        /// </summary>
        public static string InitTreeEnlargementText(LogcabinApertureParam[] param)
        {
            try
            {
                
                if (param == null || param.Length < 1)
                    return "";

                StringBuilder sb = new StringBuilder();

                bool isFirst = true;
                // A null element throws inside AppendToStringBuilder; the exception is caught and
                // logged, and "" is returned.
                foreach (LogcabinApertureParam p in param)
                {
                    if (isFirst == false)
                        sb.Append(":");
                    else
                        isFirst = false;
                    p.AppendToStringBuilder(sb);
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return "";
        }

        public static LogcabinApertureParam[] GetLogApertureParamsFromTree(NCTreeStructW tree,int aperID)
        {
            try
            {
                if (tree == null)
                    return null;

                // The attribute text of node aperID may hold several ':'-joined records. Each
                // record becomes one entry at the same index.
                string sLogParam = DraviVio.TreeHelper.GetAttString(tree, aperID, "LogParam");
                if (sLogParam == null || sLogParam.Length < 24)
                    return null;

                string[] splitStr = sLogParam.Split(':');
                if (splitStr.Length < 1)
                    return null;

                LogcabinApertureParam[] allParams = new LogcabinApertureParam[splitStr.Length];

                for (int i = 0; i < splitStr.Length;++i )
                {
                    LogcabinApertureParam oneParam = new LogcabinApertureParam();
                    // The return value is not checked, so a record that fails to parse still fills
                    // its slot. That entry holds whatever fields were set before the failure.
                    oneParam.InitParamsFromString(splitStr[i]);
                    allParams[i] = oneParam;
                }
                return allParams;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                
            }
            return null;
        }

        public static LogcabinApertureParam[] GetParamsFromTreeLayers(NCTreeStructW tree, int wallID)
        {
            // Gives null unless node wallID can be made current.
            if (tree == null || !tree.NODE_SetAsCurrent(wallID))
                return null;

            // Builds a filter of the nine ids 40000 through 40008; the upper bound is exclusive.
            longArrayW l = new longArrayW();
            for (int i = 40000; i < 40009; i++ )
                l.Add(i);

            // One param is produced per returned id, in the order BOUGH_GetTreeIDArray returns
            // them.
            longArrayW ids = tree.BOUGH_GetTreeIDArray(wallID, l);
            if (ids == null || ids.Count < 1)
                return null;

            int iLayerCount = ids.Count;


            LogcabinApertureParam[] allParams = new LogcabinApertureParam[iLayerCount];

            for(int i=0;i<iLayerCount;++i)
            {
                LogcabinApertureParam singleParam = new LogcabinApertureParam();
                // If the node cannot be made current or has no LogParam attribute, the entry keeps
                // its default values.
                SetMemberFromTreeLayer(tree, ids.ItemVal(i), singleParam);
                allParams[i] = singleParam;
            }
            return allParams;
        }

        /// <summary>
        /// Uses the same field order as InitparamsFromStringArray. An array shorter than 13 throws
        /// IndexOutOfRangeException here.
        /// </summary>
        public void SetMembers(string[] members)
        {
            this.mLayerName = members[0];
            this.mLayerIndexInWall = int.Parse(members[1]);
            this.m_dMinDepth = double.Parse(members[2]);
            this.m_lPlaceSawCut = int.Parse(members[3]);
            this.m_Slideways.m_MatName = (members[4]);
            this.m_Slideways.m_OnLeftSide = bool.Parse(members[5]);
            this.m_Slideways.m_OnRightSide = bool.Parse(members[6]);
            this.m_Slideways.m_OverhangBottom = double.Parse(members[7]);
            this.m_Slideways.m_OverhangTop = double.Parse(members[8]);
            this.m_Slideways.m_Rabbet = double.Parse(members[9]);
            this.m_Slideways.m_SizeY = double.Parse(members[10]);
            this.m_Slideways.m_SizeZ = double.Parse(members[11]);
            this.m_Slideways.m_IsFrontWork = bool.Parse(members[12]);
        }

        public void AppendToStringBuilder(StringBuilder builder)
        {
            // Builds one record in a local builder and appends it whole. No separator is written
            // before or after it, so callers add ':' between records.
            StringBuilder sb = new StringBuilder();
            sb.Append(this.mLayerName);
            sb.Append(";");
            sb.Append(this.mLayerIndexInWall);
            sb.Append(";");
            sb.Append(this.m_dMinDepth);
            sb.Append(";");
            sb.Append(this.m_lPlaceSawCut);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_MatName);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_OnLeftSide);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_OnRightSide);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_OverhangBottom);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_OverhangTop);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_Rabbet);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_SizeY);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_SizeZ);
            sb.Append(";");
            sb.Append(this.m_Slideways.m_IsFrontWork);
            

            builder.Append(sb.ToString());
        } 
        public static LogcabinApertureParamW GetLogcabinParamFromString(string logParams,int wallLayerNumber)
        {
            try
            {
                // Returns a new object built from the first record whose second field equals
                // wallLayerNumber. For example, with "A;1;…:B;2;…" and wallLayerNumber 2, the
                // record for B is parsed and returned. null means no match was found.
                if (logParams == null || logParams.Length < 24)
                    return null;

                string[] splitStr = logParams.Split(':');
                if (splitStr.Length < 1)
                    return null;

                foreach (string paramStr in splitStr)
                {
                    string[] params1 = paramStr.Split(';');
                    // Records with fewer than 12 fields are skipped rather than failing the
                    // search.
                    if (params1 == null || params1.Length < 12)
                    {
                        continue;
                    }

                    // If a record's layer field does not parse as an int, the search stops; the
                    // exception is caught and logged, and null is returned.
                    int lLayerNumber = int.Parse(params1[1]);
                    if (wallLayerNumber == lLayerNumber)
                    {
                        LogcabinApertureParam para = new LogcabinApertureParam();
                        para.InitparamsFromStringArray(params1);
                        return para;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;

        }
        //层1名称;层1所在壁单元索引号;层1的最小允许厚度;层1侧面待切割信息;层1侧面参数集合;...
        public static string GetLogcabinApertureParamString(LogcabinApertureParamW para,string[] layerName, int[] wallLayerNumber)
        {
            // Replicates one parameter set across layers. For example, names {"A","B"} with
            // numbers {1,2} give two records that differ only in name and number, joined by ':'.
            if (para == null || layerName == null)
                return null;
            if (layerName.Length != wallLayerNumber.Length)
                return null;

            LogcabinApertureParam[] logParams = new LogcabinApertureParam[layerName.Length];
            int iLayerCount = layerName.Length;

            //1,提取数据
            for (int i = 0; i < iLayerCount;++i )
            {
                // One null name or layer number below 1 makes the whole result null; no partial
                // string is returned.
                if (layerName[i] == null || wallLayerNumber[i] < 1)
                    return null;
                logParams[i] = new LogcabinApertureParam(para, layerName[i], wallLayerNumber[i]);
            }
            return GetLogcabinParamString(logParams);

        }

        /// <summary>
        /// 配置龙骨的具体参数.
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="aperID"></param>
        /// <param name="logParams"></param>
         public static void WriteParamIntoTree(NCTreeStructW tree,int aperID,LogcabinApertureParam[] logParams)
         {
             // The node aperID must become current before NODE_AttribSet, which writes to the
             // current node. If GetLogcabinParamString returns null, for an empty array or a null
             // element, that null is passed to NODE_AttribSet as it is.
             if (tree == null || logParams == null)
                 return;

            if (!tree.NODE_SetAsCurrent(aperID))
                 return;

             string strParam = GetLogcabinParamString(logParams);

             tree.NODE_AttribSet("LogParam", strParam, false);
         }
        /// <summary>
        /// 根据具体参数组成字符串.
        /// </summary>
        /// <param name="logParams"></param>
        /// <returns></returns>
        private static string GetLogcabinParamString(LogcabinApertureParam[] logParams)
        {
            try
            {
                // Every element is checked for null before any text is built. This means a bad
                // array gives null rather than a partial string.
                int iLayerCount = logParams.Length;
                if (iLayerCount < 1)
                    return null;

                foreach (LogcabinApertureParam logParam in logParams)
                {
                    if (logParam == null)
                        return null;
                }
                StringBuilder sb = new StringBuilder();
                bool isFirst = true;

                // The field order must stay in step with InitparamsFromStringArray, SetMembers and
                // AppendToStringBuilder, or records written here will parse into the wrong
                // members.
                foreach (LogcabinApertureParam logParam in logParams)
                {
                    if (!isFirst)
                        sb.Append(":");
                    isFirst = false;

                    sb.Append(logParam.mLayerName);
                    sb.Append(";");
                    sb.Append(logParam.mLayerIndexInWall);
                    sb.Append(";");
                    sb.Append(logParam.m_dMinDepth);
                    sb.Append(";");
                    sb.Append(logParam.m_lPlaceSawCut);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_MatName);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_OnLeftSide);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_OnRightSide);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_OverhangBottom);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_OverhangTop);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_Rabbet);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_SizeY);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_SizeZ);
                    sb.Append(";");
                    sb.Append(logParam.m_Slideways.m_IsFrontWork);
                    
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// 获得壁单元所有的龙骨参数.
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="wallId"></param>
        /// <returns></returns>
        public static LogcabinApertureParam[] GetLogcabinApertrueParamFromWall(NCTreeStructW tree, int wallId)
        {
            try
            {
                // Collects the child ids of wallId using the single-value range 40003 to 40003.
                // There is one result slot per id.
                if (tree == null)
                    return null;
                longArrayW laperIds = tree.BOUGH_GetTreeIDArray(wallId, 40003, 40003);
                if (laperIds == null || laperIds.Count < 1)
                    return null;

                LogcabinApertureParam[] wallParams = new LogcabinApertureParam[laperIds.Count];
                for (int i = 0; i < laperIds.Count;++i )
                {
                    // A node that cannot be made current leaves its slot null, so callers must
                    // handle null entries.
                    if(!tree.NODE_SetAsCurrent(laperIds.ItemVal(i)))
                        continue;

                    // The default object is used when the node has no readable LogParam. Otherwise
                    // it is replaced by the first record parsed from it.
                    wallParams[i] = new LogcabinApertureParam();

                    LogcabinApertureParam[] param = GetLogApertureParamsFromTree(tree, laperIds.ItemVal(i));
                    if (param != null)
                        wallParams[i] = param[0];//存储在树上时使用数组，多层时是树的嫁接结构；

                    // Selects the node again, so the reads that follow apply to it regardless of
                    // which node the helper call left current.
                    tree.NODE_SetAsCurrent(laperIds.ItemVal(i));
                    // The layer number and name are taken from the node itself and override
                    // whatever the stored text held.
                    wallParams[i].mLayerIndexInWall = tree.NODE_GetWallLayerNumber();
                    wallParams[i].mLayerName = tree.NODE_GetName();
                }
                return wallParams;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;


        }
        public static LogcabinApertureParam[] GetLogcabinApertrueParamFromWall(HRBWall wall)
        {
            try
            {
                // Works in two passes: the first counts the cladding layers to size the array, and
                // the second fills it. For example, layers [cladding, other, cladding] give logNum
                // 2, with layers 0 and 2 stored at indexes 0 and 1.
                int logNum = 0;
                for (int i = 0; i < wall.myLayers.Count; i++)
                {
                    if (wall.myLayers[i].LayerTyp == IHrbWall.eILayerTypes.cladding)
                    {
                        logNum++;
                    }
                }
                LogcabinApertureParam[] wallParams = new LogcabinApertureParam[logNum];
                // Starts at -1 so that the pre-increment in the loop writes the first entry at
                // index 0.
                int num=-1;
                for (int i = 0; i < wall.myLayers.Count; i++)
                {
                    if (wall.myLayers[i].LayerTyp == IHrbWall.eILayerTypes.cladding)
                    {
                        wallParams[++num] =new LogcabinApertureParam();
                        wallParams[num].mLayerIndexInWall = wall.myLayers[i].LayerNum;
                        wallParams[num].mLayerName = wall.myLayers[i].LayerName;
                        // Assigns the layer's m_Slideways directly, unlike the constructor and
                        // CloneParam, which call Clone().
                        wallParams[num].m_Slideways = wall.myLayers[i].mLogcabinParam.m_Slideways;
                        wallParams[num].m_lPlaceSawCut = wall.myLayers[i].mLogcabinParam.m_lPlaceSawCut;
                        wallParams[num].m_dMinDepth = wall.myLayers[i].mLogcabinParam.m_dMinDepth;
                    }
                }
                return wallParams;
            }
            catch (Exception e)
            {
                // Any exception is logged and null is returned, including the
                // NullReferenceException thrown for a null wall.
                Globals.AddError(e);
            }
            return null;
        }
    }
}
