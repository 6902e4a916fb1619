/*
 * Edits and reads XML config files through XmlDocument: it appends Dir entries under fixed
 * branches of a "root" config, clears or collects the children of every node with a given name,
 * and builds a "Root" resource file whose Directory holds five paths and whose Resource holds
 * Files records. InitAssetsDict streams that resource file and fills two static dictionaries keyed
 * by lowercased MainRes. ReadResFromResCfgXml and GetAllFile only read those dictionaries, so
 * InitAssetsDict must run first and again after the file changes. Each editing method loads,
 * changes and saves the whole file on every call. A version number lives in ver.dat.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
 
 
public class AssCfgTool
{

    public AssCfgTool()
	{
		 
	}

    //读取资源
    //依赖 非依赖 排他

    /////-------------------------------02------------------
    #region PushAndPop配置文件操作
    //向配置文件添加PushAndPop基础资源目录
    public static void AddPushAndPopBase(string aCfgFilePath, string aDir)
    {
         // Needs root/PushAndPop/BaseRes to exist; otherwise SelectSingleNode returns null and the
         // next member access throws NullReferenceException.
         XmlDocument xmlDoc = new XmlDocument();
        // 加载配置文件
        xmlDoc.Load(aCfgFilePath);
        XmlNode rootNode = xmlDoc.SelectSingleNode("root");
        // 读取灵活加载node
        XmlNode pushAndPopNode = rootNode.SelectSingleNode("PushAndPop");
        XmlNode baseResNode = pushAndPopNode.SelectSingleNode("BaseRes");

        //xmlelement代表一种Element的指针，表示对element状态的监控
        // 在正确的node上创建新的child
        XmlElement elem = xmlDoc.CreateElement("Dir");        
        // The new Dir goes after existing children, so order follows call order, and repeating a
        // directory adds a second entry.
        elem.InnerText = aDir;        
        baseResNode.AppendChild(elem);

        xmlDoc.Save(aCfgFilePath);
        MDebug.Log("AddXml OK!");
    }
    //向配置文件添加PushAndPop主资源目录
    public static void AddPushAndPopMain(string aCfgFilePath, string aDir)
    {
        // Same steps as AddPushAndPopBase, but the target is root/PushAndPop/MainRes.
        XmlDocument xmlDoc = new XmlDocument();
        // 加载配置文件
        xmlDoc.Load(aCfgFilePath);
        XmlNode rootNode = xmlDoc.SelectSingleNode("root");
        XmlNode pushAndPopNode = rootNode.SelectSingleNode("PushAndPop");
        XmlNode mainResNode = pushAndPopNode.SelectSingleNode("MainRes");

        XmlElement elem = xmlDoc.CreateElement("Dir");
        elem.InnerText = aDir;
        mainResNode.AppendChild(elem);

        xmlDoc.Save(aCfgFilePath);
        MDebug.Log("AddXml OK!");
    }
    #endregion
    
    /////-------------------------------01------------------
    #region Dep-NoDep配置文件操作
    //向配置文件添加资源目录
    public static void AddDep(string aCfgFilePath, string aDir)
    {
        // Dep sits directly under root, one level higher than the PushAndPop branches, and must
        // already exist.
        XmlDocument xmlDoc = new XmlDocument();

        // 加载配置文件
        xmlDoc.Load(aCfgFilePath);
        XmlNode rootNode = xmlDoc.SelectSingleNode("root");

        // 读取不灵活加载node
        XmlNode depNode = rootNode.SelectSingleNode("Dep");

        //xmlelement代表一种Element的指针，表示对element状态的监控
        // 在正确的node上创建新的child
        XmlElement elem = xmlDoc.CreateElement("Dir");
        elem.InnerText = aDir;
        depNode.AppendChild(elem);

        xmlDoc.Save(aCfgFilePath);
        MDebug.Log("AddXml OK!");
    }
    //向配置文件添加资源目录
    public static void AddNoDep(string aCfgFilePath, string aDir)
    {
        // Same as AddDep, but it appends under root/NoDep.
        XmlDocument xmlDoc = new XmlDocument();

        // 加载配置文件
        xmlDoc.Load(aCfgFilePath);
        XmlNode rootNode = xmlDoc.SelectSingleNode("root");
        // 读取不灵活加载node
        XmlNode noDepNode = rootNode.SelectSingleNode("NoDep");

        //xmlelement代表一种Element的指针，表示对element状态的监控
        // 在正确的node上创建新的child
        XmlElement elem = xmlDoc.CreateElement("Dir");
        elem.InnerText = aDir;
        noDepNode.AppendChild(elem);

        xmlDoc.Save(aCfgFilePath);
        MDebug.Log("AddXml OK!");
    }
    #endregion

    //递归删除
    public static void ClearByTag(string aCfgFilePath, string aNodeName)
    {
        // If the file is missing, nothing happens and nothing is logged.
        if (File.Exists(aCfgFilePath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            // 加载配置文件
            xmlDoc.Load(aCfgFilePath);
            // The walk starts at the document element, so the root itself can match aNodeName and
            // be emptied.
            ClearXml(xmlDoc.DocumentElement, aNodeName);//沿着devNode往下走
            xmlDoc.Save(aCfgFilePath);
            MDebug.Log("Clear " + aNodeName + " OK!");
        }
    }
    // 读取一个node下所有子节点
    private static void ClearXml(XmlNode aXN, string aNodeName)
    {
        // The walk goes children first, then the node itself, then the next sibling. Siblings are
        // reached by recursion, not a loop, so stack depth grows with sibling count as well as
        // with nesting.
        if (aXN.HasChildNodes)
        {
            ClearXml(aXN.FirstChild, aNodeName);
        }
        if (aXN.Name == aNodeName)
        {
            // RemoveAll drops the node's children and attributes but keeps the node itself. For
            // example, <Dep a="1"><Dir>x</Dir></Dep> becomes an empty <Dep/>.
            aXN.RemoveAll();
        }
        if (aXN.NextSibling != null)
        {
            ClearXml(aXN.NextSibling, aNodeName);
        }
    }

    //读取指定节点下的值
    public static void ReadNodeChildByTag(string aCfgFilePath, string aNodeName, ref List<string> aNodeStrList)
    {
        // Results are appended to the caller's list without clearing it. The file is also saved
        // back even though nothing is changed.
        if (File.Exists(aCfgFilePath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            // 加载配置文件
            xmlDoc.Load(aCfgFilePath);
            ReadXml(xmlDoc.DocumentElement, aNodeName, ref aNodeStrList);
            xmlDoc.Save(aCfgFilePath);
        }
    }
    // 读取一个node下所有子节点
    private static void ReadXml(XmlNode aXN, string aNodeName, ref  List<string> aNodeStrList)
    {
        if (aXN.HasChildNodes)
        {
            ReadXml(aXN.FirstChild, aNodeName, ref aNodeStrList);
        }
        if (aXN.Name == aNodeName)
        {
            // Each direct child's InnerText is added. <Dep><Dir>a</Dir><Dir>b</Dir></Dep> adds "a"
            // then "b". Matches nested inside a match are visited first, so their values come
            // earlier.
            XmlNodeList xnl = aXN.ChildNodes;
            for (int i = 0; i < xnl.Count; i++)
            {
                aNodeStrList.Add(xnl.Item(i).InnerText);
            }
        }
        if (aXN.NextSibling != null)
        {
            ReadXml(aXN.NextSibling, aNodeName, ref aNodeStrList);
        }
    }

    /// <summary>
    /// Appended to resource names in ReadResFromResCfgXml so a lookup can match keys stored with
    /// the bundle extension.
    /// </summary>
    static readonly string resourceExt = ".unity3d";
    static XmlReader xmlReader = null; 
    /// <summary>
    /// Key is the lowercased MainRes attribute; value is the record's directory + "/" + MainRes in
    /// its original case.
    /// </summary>
    static Dictionary<string, string> assetsMainDict = new Dictionary<string, string>();
    /// <summary>
    /// Same key as assetsMainDict; value is the directory-prefixed base file list. There is an
    /// entry only for records that have base files.
    /// </summary>
    static Dictionary<string, List<string>> assetsBaseDict = new Dictionary<string, List<string>>();

    //资源配置文件Resources.xml（目录、文件信息） 每个node的类型
    public static void CreateResCfgXml(string aResCfgPath)
    {
        // Only creates a file when none exists; an existing resource file is never overwritten.
        string outPath = aResCfgPath;
        if (!File.Exists(outPath))
        {
            XmlDocument xmlDoc = new XmlDocument();

            XmlElement rootNode = xmlDoc.CreateElement("Root");
            rootNode.SetAttribute("Platform", "android");
            rootNode.SetAttribute("Version", "1");

            // The element names Dir1..Dir5 are the ResID values that records use, and
            // InitAssetsDict maps them to array slots 0..4.
            XmlElement dirNode = xmlDoc.CreateElement("Directory");
            XmlElement dir1Node = xmlDoc.CreateElement("Dir1"); dir1Node.InnerText = "assetbundle_resources/dep";
            XmlElement dir2Node = xmlDoc.CreateElement("Dir2"); dir2Node.InnerText = "assetbundle_resources/no_dep";
            XmlElement dir3Node = xmlDoc.CreateElement("Dir3"); dir3Node.InnerText = "assetbundle_resources/push_pop/main_res";
            XmlElement dir4Node = xmlDoc.CreateElement("Dir4"); dir4Node.InnerText = "assetbundle_resources/push_pop/base_res";
            XmlElement dir5Node = xmlDoc.CreateElement("Dir5"); dir5Node.InnerText = "assetbundle_resources";
            // Dir5 is written first, but InitAssetsDict reads directories by element name, not
            // position, so this order does not change the mapping.
            dirNode.AppendChild(dir5Node);
            dirNode.AppendChild(dir1Node);
            dirNode.AppendChild(dir2Node);
            dirNode.AppendChild(dir3Node);
            dirNode.AppendChild(dir4Node);
            

            // Starts empty; AddResToResCfgXml and AddDbToResCfgXml fill it with Files records.
            XmlElement resourceNode = xmlDoc.CreateElement("Resource");

            rootNode.AppendChild(dirNode);
            rootNode.AppendChild(resourceNode);
            xmlDoc.AppendChild(rootNode);
            xmlDoc.Save(outPath);

            MDebug.Log("createXml OK!");
        }
    }
    /// <summary>
    /// Empties Resource of all records and attributes but keeps Directory. Expects Root/Resource to
    /// exist.
    /// </summary>
    public static void ClearResCfgXml(string resCfgPath)
    {
        string outPath = resCfgPath;
        if (File.Exists(outPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(outPath);

            XmlNode rootNode = xmlDoc.SelectSingleNode("Root");
            XmlNode resourceNode = rootNode.SelectSingleNode("Resource");
            resourceNode.RemoveAll();

            xmlDoc.Save(outPath);
        }
    }
    // 查找MainRes属性等于指定值的Files节点
    private static XmlNode FindFilesNode(XmlNode aResourceNode, string aMainResFile)
    {
        // Only direct Files children are searched, and the first one whose MainRes equals the
        // given value exactly (case-sensitive) is returned.
        foreach (XmlElement filesNode in aResourceNode.SelectNodes("Files"))
        {
            if (filesNode.GetAttribute("MainRes") == aMainResFile)
            {
                return filesNode;
            }
        }
        return null;
    }
    /// <summary>
    /// Replaces the record for aMainResFile with a new one at the end of Resource. Each base file
    /// becomes a file child with ResID "Dir4", the push_pop/base_res slot in the default layout. A
    /// null or empty array gives a record with no children.
    /// </summary>
    public static void AddResToResCfgXml(string resXmlPath, string aResID, string aMainResFile, string[] aBaseResFile)
    {
        string outPath = resXmlPath;
        if (File.Exists(outPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(outPath);

            XmlNode rootNode = xmlDoc.SelectSingleNode("Root");
            XmlNode resourceNode = rootNode.SelectSingleNode("Resource");

            // Only the first matching record is removed; if the file already held duplicates, the
            // rest remain.
            XmlNode rmNode = FindFilesNode(resourceNode, aMainResFile);
            if (rmNode != null)
            {
                resourceNode.RemoveChild(rmNode);
            }
            
             
            XmlElement fileNode = xmlDoc.CreateElement("Files");
            fileNode.SetAttribute("ResID", aResID);
            fileNode.SetAttribute("MainRes", aMainResFile);
            if (aBaseResFile != null && aBaseResFile.Length > 0)
            {
                for (int i = 0; i < aBaseResFile.Length; i++)
                { 
                    XmlElement baseNode = xmlDoc.CreateElement("file");
                    baseNode.SetAttribute("ResID", "Dir4");
                    baseNode.InnerText = aBaseResFile[i];
                    fileNode.AppendChild(baseNode);
                }
            }
            resourceNode.AppendChild(fileNode);
            xmlDoc.Save(outPath);
        }
    }
    /// <summary>
    /// Same replacement as AddResToResCfgXml, but the record points at Dir5 (assetbundle_resources
    /// in the default layout) and has no base files.
    /// </summary>
    public static void AddDbToResCfgXml(string resXmlPath, string aMainResFile)
    {
        string outPath = resXmlPath;
        if (File.Exists(outPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(outPath);

            XmlNode rootNode = xmlDoc.SelectSingleNode("Root");
            XmlNode resourceNode = rootNode.SelectSingleNode("Resource");

            XmlNode rmNode = FindFilesNode(resourceNode, aMainResFile);
            if (rmNode != null)
            {
                resourceNode.RemoveChild(rmNode);
            }


            XmlElement fileNode = xmlDoc.CreateElement("Files");
            fileNode.SetAttribute("ResID", "Dir5");
            fileNode.SetAttribute("MainRes", aMainResFile); 
            resourceNode.AppendChild(fileNode);
            xmlDoc.Save(outPath);
        }
    }

    /// <summary>
    /// Both dictionaries are cleared first, so a missing file leaves them empty. aRootPath is
    /// joined without a separator, so it must end with one or be empty.
    /// </summary>
    public static void InitAssetsDict(string aRootPath)
    {
        assetsMainDict.Clear();
        assetsBaseDict.Clear();
        //根据路径，如果是push_pop,读相应的路径
        string resCfgPath = aRootPath + "assetbundle_resources/Resources.xml";
        if (!File.Exists(resCfgPath))
        {
            return;
        }
        // DTDs are allowed, and with a null XmlResolver no external resources are fetched while
        // reading.
        XmlReaderSettings set = new XmlReaderSettings();
        set.ProhibitDtd = false;//允许dtd类型
        set.XmlResolver = null;
        XmlReader reader = XmlReader.Create(resCfgPath, set);
        // Slots default to empty strings. A record whose directory has not been read yet gets a
        // path like "/name".
        string[] dirArr = new string[5] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        string mainRes = string.Empty;
        List<string> baseRes = new List<string>();
        while (reader.Read())
        {
            // 不是空节点
            if (reader.NodeType == XmlNodeType.Element)
            {
                string nodeName = reader.Name;
                if (nodeName == "root")
                {
             }
                else if (nodeName == "Dir1")
                {
                    // Moves to the node after the start tag, expected to be the directory's text,
                    // and takes its Value.
                    if (reader.Read())
                    {
                        //压入目录
                        dirArr[0] = reader.Value;
                    }
                }
                else if (nodeName == "Dir2")
                {
                    if (reader.Read())
                    {
                        //压入目录
                        dirArr[1] = reader.Value;
                    }
                }
                else if (nodeName == "Dir3")
                {
                    if (reader.Read())
                    {
                        //压入目录
                        dirArr[2] = reader.Value;
                    }
                }
                else if (nodeName == "Dir4")
                {
                    if (reader.Read())
                    {
                        //压入目录
                        dirArr[3] = reader.Value;
                    }
                }
                else if (nodeName == "Dir5")
                {
                    if (reader.Read())
                    { 
                        dirArr[4] = reader.Value;
                    }
                } 
                else if (nodeName == "Files")
                {
                    //压入资源名
                    mainRes = reader["MainRes"];
                    // A missing or unknown ResID falls back to slot 0 (Dir1). For example, MainRes
                    // "Assets/Resources/UI/A.unity3d" with ResID "Dir3" maps key
                    // "assets/resources/ui/a.unity3d" to
                    // "assetbundle_resources/push_pop/main_res/Assets/Resources/UI/A.unity3d".
                    string resID = reader["ResID"];
                    int arrID = 0;
                    switch (resID)
                    {
                        case "Dir1": arrID = 0; break;
                        case "Dir2": arrID = 1; break;
                        case "Dir3": arrID = 2; break;
                        case "Dir4": arrID = 3; break;
                        case "Dir5": arrID = 4; break;
                    }
                    // Dictionary.Add throws ArgumentException if two records have MainRes values
                    // that differ only by case or not at all.
                    assetsMainDict.Add(mainRes.ToLower(), dirArr[arrID] + "/" + mainRes);

                    // Resets the shared list for this record. This relies on file children
                    // following their own Files start tag.
                    baseRes.Clear();
                } 
                else if (nodeName == "file")
                {
                    string resID = reader["ResID"];
                    int arrID = 0;
                    switch (resID)
                    {
                        case "Dir1": arrID = 0; break;
                        case "Dir2": arrID = 1; break;
                        case "Dir3": arrID = 2; break;
                        case "Dir4": arrID = 3; break;
                        case "Dir5": arrID = 4; break;
                    }
                    if (reader.Read())
                    { 
                        // Each base path is its directory slot + "/" + the element text, such as
                        // "assetbundle_resources/push_pop/base_res/x.unity3d".
                        baseRes.Add(dirArr[arrID] + "/" + reader.Value);
                    }
                }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
                string nodeName = reader.Name;
                // A copy is stored because baseRes is reused for the next record. A record saved
                // as self-closing has no EndElement, but it also has no base files, so nothing is
                // lost.
                if (nodeName == "Files")
                {
                    if (baseRes != null && baseRes.Count > 0)
                    {
                        List<string> tBase = new List<string>();
                        tBase.AddRange(baseRes);
                        assetsBaseDict.Add(mainRes.ToLower(), tBase);
                    }
                }
            }
        }
        reader.Close();
    }
  
    //base只能从一个config中读取
    public static bool ReadResFromResCfgXml(string aRootPath, string aResName, ref string aLoadMainResPath, ref List<string> aLoadBaseResPath)
    {
        // When aRootPath is empty, the text asset is loaded and the file-existence check is
        // skipped. Otherwise a missing file returns false. Either way, the lookups below use only
        // the dictionaries.
        string resCfgPath = aRootPath + "assetbundle_resources/Resources.xml";
        TextAsset tap = null;
        string resCfgPath_string = string.Empty;
        //从devices目录读取
        if (aRootPath.Length == 0)
        {
            tap=(TextAsset)ResourcesLoader.Instance.Load("Resources", PublicDataManager.Instance.extension_xml, "xml");
            MemoryStream ms = new MemoryStream(tap.bytes);
            StreamReader sr = new StreamReader(ms);
            resCfgPath_string = sr.ReadToEnd ();
            ms.Close ();
            sr.Close ();
        }
        else
        {
            if (!File.Exists(resCfgPath))
            {
                return false;
            }
        }

        //匹配的时候不管大小写
        string resName = aResName  + resourceExt;

        //aResPath是解密的map表文件，存储着相对路径，包括dep\no_dep\push_pop主体资源\push_pop基本资源
        if (!assetsMainDict.TryGetValue(("Assets/Resources/" + aResName + resourceExt).ToLower(), out aLoadMainResPath) &&
            !assetsMainDict.TryGetValue(("Assets/Resources/" + aResName).ToLower(), out aLoadMainResPath))
        {
            // On a miss, the main path is set to empty and the base list is left untouched.
            aLoadMainResPath = string.Empty;
            return false;
        }
         
        List<string> baseResTemp = new List<string>();
        // With no base entry, the caller's list is replaced by a new empty one. Otherwise the
        // paths are appended to it, so the caller must pass a non-null list.
        if (!assetsBaseDict.TryGetValue(("Assets/Resources/" + aResName + resourceExt).ToLower(), out baseResTemp) &&
            !assetsBaseDict.TryGetValue(("Assets/Resources/" + aResName).ToLower(), out baseResTemp))
        {
            aLoadBaseResPath = new List<string>();
            return true;
        }
        aLoadBaseResPath.AddRange(baseResTemp);
  
       

        return true;
    }

    /// <summary>
    /// Returns the first entry Util.ReadTxtFile gives for ver.dat; if the file is missing or that
    /// list is empty, it returns UserConfig.ResVersion.
    /// </summary>
    public static string GetResVer(string aRootPath)
    {
        string aPath = aRootPath + "assetbundle_resources";
        string aFileName = "ver.dat";
        if (File.Exists(aPath + "/" + aFileName))
        {
            List<string> strList = Util.ReadTxtFile(aPath, aFileName); 
            if (strList.Count > 0)
            {
                return strList[0];
            }
        }
        return UserConfig.ResVersion;
    }
    public static void SetResVer(string aRootPath)
    {
        
        string v1 = GetResVer(aRootPath);
        // int.Parse throws FormatException if the stored version is not an integer. A stored "7"
        // is written back as "8".
        int v = int.Parse(v1);
        v++;
        string vPath = aRootPath + "assetbundle_resources";
        Util.WriteTxtFile(vPath, "ver.dat", string.Empty,v.ToString());
    }

    /// <summary>
    /// Lowercases only the extension: "Map/Hero.PNG" becomes "Map/Hero.png", and a name with no
    /// extension comes back unchanged.
    /// </summary>
    static string ExtLower(string aFileName)
    {
        string extPath = Path.GetExtension(aFileName);
        string noExtPath = aFileName.Remove(aFileName.Length - extPath.Length, extPath.Length);
        extPath = extPath.ToLower();
        noExtPath += extPath;
        return noExtPath;
    }
    /// <summary>
    /// 获取配置列表中的所有文件资源名称
    /// </summary>
    /// <returns></returns>
    public static List<string> GetAllFile()
    {
        // Lists main paths, then every base path. A base file shared by several records appears
        // once per record, and the list is empty until InitAssetsDict runs.
        List<string> resStrList = new List<string>();
        foreach (string main in assetsMainDict.Values)
        {
            resStrList.Add(main);
        }
        foreach (var item in assetsBaseDict.Values)
        {
            foreach (string base1 in item)
            {
                resStrList.Add(base1);
            }
        }
        return resStrList;

    }

}
