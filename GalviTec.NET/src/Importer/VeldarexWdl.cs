using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using GalviTec.NET.Data;

namespace GalviTec.NET.Importer
{
    /// <summary>
    /// Wdl 파일 정보 클래스
    /// </summary>
    public class VeldarexWdl
    {
        private string _WdlFile = null;
        /// <summary>
        /// Wdl 파일 경로
        /// </summary>
        public string WdlFile
        {
            get { return _WdlFile; }
        }

        /// <summary>
        /// Wdl 파일 필터
        /// </summary>
        public static string FileFilter
        {
            get { return "WDL File (*.wdl)|*.wdl"; }
        }

        internal enum EntityKind
        {
            NONE = 0,
            INTRO = 1,
            TREE_DATA = 2,
            MATCHING_TREE = 3,
            JL_DATA = 4,
            BLOCK_DATA = 5,
            JL_OPTION = 6
        }

        /// <summary>
        /// Wdl 파일 설명 블럭
        /// </summary>
        public string INTRO_BLOCK { get; set; }
        /// <summary>
        /// Wdl 파일 설명 파일
        /// </summary>
        public string INTRO_FILE { get; set; }

        /// <summary>
        /// Wdl 파일 트리 정보
        /// </summary>
        public List<VeldarexWdlTreeData> TREE_DATA { get; set; }

        /// <summary>
        /// Wdl 파일 Tree구조와 Assembly Part List를 가지는 List 정보
        /// key : AssemblyName
        /// </summary>
        public Dictionary<string, VeldarexWdlMatchingTree> MATCHING_DATA { get; set; }

        /// <summary>
        /// Wdl 파일 용접선 관련 정보
        /// key : PartName
        /// </summary>
        public Dictionary<string, VeldarexWdlJLData> JL_DATA { get; set; }
        /// <summary>
        /// 조립 시 필요한 데이터
        /// </summary>
        public List<string> BLOCK_DATA { get; set; }
        /// <summary>
        /// 용접 시간, 전체 용접 길이 등의 정보
        /// </summary>
        public List<string> JL_OPTION { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public VeldarexWdl()
        {
            TREE_DATA = new List<VeldarexWdlTreeData>();
            MATCHING_DATA = new Dictionary<string, VeldarexWdlMatchingTree>();
            JL_DATA = new Dictionary<string, VeldarexWdlJLData>();
            BLOCK_DATA = new List<string>();
            JL_OPTION = new List<string>();
        }
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="path">Wdl 파일 경로</param>
        public VeldarexWdl(string path) : this()
        {
            // This constructor creates the collections first, so a section absent from the file
            // leaves its property empty.
            Import(path);
        }

        /// <summary>
        /// Wdl 파일 읽기
        /// </summary>
        /// <param name="path">Wdl 파일 경로</param>
        internal void LoadFile(string path)
        {
            EntityKind mode = EntityKind.INTRO;
            using (StreamReader sr = new StreamReader(path))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // Blank lines are skipped everywhere, including between the two intro lines.
                    if (string.IsNullOrEmpty(line)) continue;

                    if (mode == EntityKind.INTRO)
                    {
                        // Only the first two non-empty lines fill INTRO_BLOCK and INTRO_FILE. On a
                        // second load into the same object both are already set, so the intro
                        // lines are not reread and the earlier values stay.
                        if (string.IsNullOrEmpty(INTRO_BLOCK))
                        {
                            INTRO_BLOCK = line;
                            continue;
                        }
                        else if (string.IsNullOrEmpty(INTRO_FILE))
                        {
                            INTRO_FILE = line;
                            mode = EntityKind.NONE;
                            continue;
                        }
                    }

                    // Each Import method reads from the same reader up to its end marker, so this
                    // loop resumes after the section. A section that appears twice replaces the
                    // earlier one. Headers are matched case-insensitively, and other lines outside
                    // sections are ignored.
                    if (line.ToUpper() == "[TREE DATA]")        ImportTreeData(sr);
                    else if (line.ToUpper() == "[MATCHING TREE]")    ImportMatchingTree(sr);
                    else if (line.ToUpper() == "[JL DATA]")           ImportJLData(sr);
                    else if (line.ToUpper() == "[BLOCK DATA]")        ImportBlockData(sr);
                    else if (line.ToUpper() == "[JL OPTION]")        ImportJLOption(sr);
                }
            }
        }

        /// <summary>
        /// WDL 파일의 [TREE DATA] 정보를 추출
        /// </summary>
        /// <param name="sr"></param>
        internal void ImportTreeData(StreamReader sr)
        {
            TREE_DATA = new List<VeldarexWdlTreeData>();
            while (!sr.EndOfStream)
            {
                string str = sr.ReadLine();
                if (string.IsNullOrEmpty(str)) continue;
                if (str.ToUpper() == "[END TREE]") break;

                VeldarexWdlTreeData info = new VeldarexWdlTreeData(str);

                // The parent is resolved while reading, because GetWdlTreeParent only looks at
                // nodes already added.
                info.ParentTreeNode = GetWdlTreeParent(info);

                TREE_DATA.Add(info);
            }

            // Children are collected only after the whole section is read, since a node's children
            // appear on later lines.
            foreach (var item in TREE_DATA)
            {
                item.Child = GetChildNode(item);
            }
        }

        /// <summary>
        /// 입력한 TREE 정보의 Parent Tree를 반환
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal VeldarexWdlTreeData GetWdlTreeParent(VeldarexWdlTreeData obj)
        {
            int depth = obj.Depth;

            if (depth == 0) return null;
            // Lines arrive in depth-first order, so a node at the same depth as the previous line
            // is its sibling and shares its parent. With depths 0,1,1,2,1, the second 1 takes the
            // 0 as parent, the 2 takes the second 1, and the last 1 scans back to the 0. The first
            // line must be depth 0, because indexing the empty list otherwise throws.
            if (TREE_DATA[TREE_DATA.Count - 1].Depth == depth) return TREE_DATA[TREE_DATA.Count - 1].ParentTreeNode;

            // Otherwise the parent is the nearest earlier node one level up. If none exists the
            // node gets a null parent and GetRootTree reports it as a root.
            int idx = -1;
            for (int i = TREE_DATA.Count; i > 0; i--)
            {
                if (TREE_DATA[i - 1].Depth == depth - 1)
                {
                    idx = i - 1;
                    break;
                }
            }

            if (idx != -1) return TREE_DATA[idx];
            else return null;
        }

        /// <summary>
        /// 입력한 TREE 정보의 Child List 를 반환
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        internal List<VeldarexWdlTreeData> GetChildNode(VeldarexWdlTreeData parent)
        {
            List<VeldarexWdlTreeData> ret = new List<VeldarexWdlTreeData>();
            foreach (var item in TREE_DATA)
            {
                // Children are matched by reference to the parent object.
                if (item.ParentTreeNode == parent) ret.Add(item);
            }

            return ret;
        }

        /// <summary>
        /// WDL 파일의 [MATCHING TREE] 정보를 추출
        /// </summary>
        /// <param name="sr"></param>
        internal void ImportMatchingTree(StreamReader sr)
        {
            MATCHING_DATA = new Dictionary<string, VeldarexWdlMatchingTree>();

            StringBuilder sb = new StringBuilder();
            while (!sr.EndOfStream)
            {
                string str = sr.ReadLine();
                if (string.IsNullOrEmpty(str)) continue;
                if (str.ToUpper() == "[END MATCHING TREE]") break;

                // A line ending in ';' continues the record. Its last two characters are dropped,
                // and from the second such line on a comma goes before it. The first line without
                // ';' is appended, after a comma if the buffer is not empty, and closes the record. For "A:P1,;" the buffer
                // becomes "A:P1".
                if (str.Substring(str.Length - 1) == ";")
                {
                    if (string.IsNullOrEmpty(sb.ToString()))    sb.AppendFormat(string.Format("{0}",  str.Substring(0, str.Length -2)));
                    else                                        sb.AppendFormat(string.Format(",{0}", str.Substring(0, str.Length - 2)));
                                                                continue;
                }
                else                                            sb.Append(sb.Length > 0 ? "," + str : str);

                VeldarexWdlMatchingTree obj = new VeldarexWdlMatchingTree(sb.ToString());
                // A repeated assembly name keeps the first record.
                if (!MATCHING_DATA.ContainsKey(obj.AssemblyName)) MATCHING_DATA.Add(obj.AssemblyName, obj);
                sb.Clear();
            }
        }

        /// <summary>
        /// WDL 파일의 [JL DATA] 정보를 추출
        /// </summary>
        /// <param name="sr"></param>
        internal void ImportJLData(StreamReader sr)
        {
            JL_DATA = new Dictionary<string, VeldarexWdlJLData>();
            VeldarexWdlJLData target = null;

            while (!sr.EndOfStream)
            {
                string raw = sr.ReadLine();
                if (string.IsNullOrEmpty(raw)) continue;
                if (raw.ToUpper() == "[END JL]") break;

                // The tag is the first three characters read as a number. A line shorter than
                // three characters or with a non-numeric prefix throws. Tags not listed below are
                // ignored.
                int code = Convert.ToInt32(raw.Substring(0, 3));
                // Fields are split on single spaces, so data[0] is the tag and consecutive spaces
                // would shift every later field.
                string[] data = GetJLDataArray(raw);

                switch (code)
                {
                    case 101 :  target = new VeldarexWdlJLData();
                        // The cast keeps numbers that match no ShapeKind member as they are.
                        target.PartShape = (VeldarexWdlJLData.ShapeKind)Convert.ToInt32(data[1]);
                                target.Part = data[2];
                                // A repeated part name skips the Add, but target still points at
                                // the new object. The tags that follow then fill a record that is
                                // never stored, so the first record for a part is the one kept.
                                if (JL_DATA.ContainsKey(target.Part)) continue;
                                JL_DATA.Add(target.Part, target);
                                break;
                    case 105 :  target.PartCenter = new Vertex3D(data[1], data[2], data[3]);
                                break;
                    case 201 :  target.ContactPartShape = (VeldarexWdlJLData.ShapeKind)Convert.ToInt32(data[1]);
                                target.ContactPart = data[2];
                                break;
                    case 205 :  target.ContactPartCenter = new Vertex3D(data[1], data[2], data[3]);
                                break;
                    case 207 :  for (int i = 1; i < data.Length; i++) target.ContactParts.Add(data[i]);
                                break;
                    // The raw line is passed because AddWeldPoint does its own split.
                    case 900 :  target.AddWeldPoint(raw);
                                break;
                    case 301 :  target.WeldLineShape = (VeldarexWdlJLData.WeldLineShapeKind)Convert.ToInt32(data[1]);
                                break;
                    case 302 :  target.WeldingType = (VeldarexWdlJLData.WeldingKind)Convert.ToInt32(data[1]);
                                break;
                    // Only "1" means true; any other value is false.
                    case 311 :  target.Visible = data[1] == "1" ? true : false;
                                break;
                    case 312:   target.Selection = data[1] == "1" ? true : false;
                                break;
                    // Convert.ToSingle parses with the current culture, so the decimal separator
                    // depends on the machine settings.
                    case 401 :  target.WeldLineLength = Convert.ToSingle(data[1]);
                                break;
                    case 402 :  target.ContactPartWeight = data[1];
                                break;
                    case 501 :  target.Sign = data[1];
                                break;
                    case 502 :  target.Stage = data[1];
                                break;
                    case 503 :  target.ActCode = data[1];
                                break;
                    case 504 :  target.Direction = data[1];
                                break;
                    case 505 :  target.WeldingTypeDetail = data[1];
                                break;
                    case 506 :  target.Assembly = data[1];
                                break;
                    case 507 :  target.WeldLineGroup = data[1];
                                break;
                    case 508 :  target.PR = data[1];
                                break;
                    case 509 :  target.Code = data[1];
                                break;
                    case 512 :  target.WeldLineID = data[1];
                                break;
                    case 600 :  target.JoinBlock = data[1];
                                break;
                    case 601 :  target.SLOT = data[1];
                                break;
                    case 701 :  string postureTest = data[1];
                                if (string.IsNullOrEmpty(postureTest)) break;

                                switch (postureTest)
                                {
                                    // An unrecognised posture leaves the previous value, which is
                                    // FLAT by default.
                                    case "FLAT": target.WeldingPosture = VeldarexWdlJLData.WeldingPostureKind.FLAT; break;
                                    case "HORI": target.WeldingPosture = VeldarexWdlJLData.WeldingPostureKind.HORI; break;
                                    case "VERT": target.WeldingPosture = VeldarexWdlJLData.WeldingPostureKind.VERT; break;
                                    case "HR/OH": target.WeldingPosture = VeldarexWdlJLData.WeldingPostureKind.HR_OH; break;
                                }

                                break;
                    case 702 :  target.JointType = data[1];
                                break;
                    case 703 :  string weldTypeTest = data[1];
                                if (string.IsNullOrEmpty(weldTypeTest)) break;

                                switch (weldTypeTest)
                                {
                                    // An unrecognised value leaves WeldLineType unchanged, which
                                    // is IN by default.
                                    case "IN":      target.WeldLineType = VeldarexWdlJLData.WeldLineKind.IN; break;
                                    case "OUT":     target.WeldLineType = VeldarexWdlJLData.WeldLineKind.OUT; break;
                                    case "HOLD":    target.WeldLineType = VeldarexWdlJLData.WeldLineKind.HOLD; break;
                                }
                                break;
                    // 999 closes the record. Any tag other than 101 that arrives before the next
                    // 101 dereferences a null target and throws, so every record must open with
                    // 101.
                    case 999 :  target = null;
                                break;
                }
            }
        }

        /// <summary>
        /// [JL DATA] 에서 각 Tag별 값 추출
        /// </summary>
        /// <param name="raw"></param> 
        /// <returns></returns>
        internal string[] GetJLDataArray(string raw)
        {
            return raw.Split(' ');
        }

        /// <summary>
        /// WDL 파일의 [BLOCK DATA] 정보를 추출
        /// </summary>
        /// <param name="sr"></param>
        internal void ImportBlockData(StreamReader sr)
        {
            BLOCK_DATA = new List<string>();
            while (!sr.EndOfStream)
            {
                string str = sr.ReadLine();
                if (string.IsNullOrEmpty(str)) continue;
                if (str.ToUpper() == "[END BLOCK]") break;

                // Lines are stored trimmed and otherwise unparsed.
                BLOCK_DATA.Add(str.Trim());
            }
        }

        /// <summary>
        /// WDL 파일의 [JL OPTION] 정보를 추출
        /// </summary>
        /// <param name="sr"></param>
        internal void ImportJLOption(StreamReader sr)
        {
            JL_OPTION = new List<string>();
            while (!sr.EndOfStream)
            {
                string str = sr.ReadLine();
                if (string.IsNullOrEmpty(str)) continue;
                if (str.ToUpper() == "[END JL OPTION]") break;

                JL_OPTION.Add(str.Trim());
            }
        }
        
        /// <summary>
        /// Wdl파일 정보를 읽음
        /// </summary>
        /// <param name="path">Wdl 파일 경로</param>
        public void Import(string path)
        {
            // A null or empty path throws NullReferenceException, and a missing file throws
            // FileNotFoundException.
            if (string.IsNullOrEmpty(path)) throw new NullReferenceException("Path is null.");
            if (!System.IO.File.Exists(path)) throw new FileNotFoundException("File is not exist.");

            // The path is stored before reading, so WdlFile holds it even if parsing throws.
            _WdlFile = path;
            LoadFile(path);
        }

        /// <summary>
        /// Wdl 파일을 읽음
        /// </summary>
        public void Import()
        {
            // Rereads WdlFile. Before any path has been set this throws at the null check.
            Import(WdlFile);
        }

        /// <summary>
        /// Wdl파일을 선택할 수 있는 창을 열도록 요청합니다.
        /// </summary>
        /// <returns></returns>
        public static VeldarexWdl OpenWdlFileDialog()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = VeldarexWdl.FileFilter;

            // Returns null when the user cancels the dialog.
            if (dlg.ShowDialog() != DialogResult.OK) return null;
            return new VeldarexWdl(dlg.FileName);
        }


        /// <summary>
        /// Wdl파일을 읽습니다.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static VeldarexWdl Open(string path)
        {
            return new VeldarexWdl(path);
        }

        /// <summary>
        /// WDL 파일 트리의 최상단 Node를 반환
        /// </summary>
        /// <returns></returns>
        public List<VeldarexWdlTreeData> GetRootTree()
        {
            List<VeldarexWdlTreeData> ret = new List<VeldarexWdlTreeData>();
            foreach (var item in TREE_DATA)
            {
                // Depth-0 nodes and nodes with no earlier ancestor both have a null parent, so
                // both are returned.
                if (item.ParentTreeNode == null) ret.Add(item);
            }

            return ret;
        }

        public VeldarexWdlMatchingTree GetParts(VeldarexWdlTreeData treeData)
        {
            // Returns null when no assembly record matches the node's path.
            if (!MATCHING_DATA.ContainsKey(treeData.NodePath)) return null;
            return MATCHING_DATA[treeData.NodePath];
        }

        /// <summary>
        /// Wdl 파일에서 Part 명칭을 검색 후 포함하는 Assmebly 트리 반환
        /// </summary>
        /// <param name="name">Part 명칭</param>
        /// <returns></returns>
        public List<VeldarexWdlTreeData> GetTree(string name)
        {
            List<VeldarexWdlMatchingTree> asm = new List<VeldarexWdlMatchingTree>();
            foreach (var item in MATCHING_DATA)
            {
                // First finds every assembly listing the part, then every tree node whose path
                // equals one of those names. Nodes are deduplicated by FullName, so a part in
                // several assemblies yields several nodes.
                if (item.Value.Parts.ContainsKey(name)) asm.Add(item.Value);
            }

            Dictionary<string, VeldarexWdlTreeData> detect = new Dictionary<string, VeldarexWdlTreeData>();
            foreach (var item in asm)
            {
                foreach (var tree in TREE_DATA)
                {
                    if (tree.NodePath == item.AssemblyName)
                    {
                        if (!detect.ContainsKey(tree.FullName)) detect.Add(tree.FullName, tree);
                    }
                }
            }

            return detect.Values.ToList();
        }

        /// <summary>
        /// Wdl 파일에서 Part 명칭의 JL-DATA 검색
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public VeldarexWdlJLData GetJLData(string name)
        {
            if (!JL_DATA.ContainsKey(name)) return null;
            return JL_DATA[name];
        }
    }

    /// <summary>
    /// Wdl 파일 내 TREE 정보 Class
    /// </summary>
    public class VeldarexWdlTreeData
    {
        /// <summary>
        /// Node Level (Node Depth + Sibling Sequence)
        /// </summary>
        public int TreeLevel { get; set; }
        /// <summary>
        /// Node의 Depth
        /// </summary>
        public int Depth { get; set; }
        /// <summary>
        /// TREE에서 표현할 Node의 Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// ASSEMBLY_명칭을 포함하는 Node의 경로
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 1Level morphing 반복구간 cesk
        /// </summary>
        public List<Vertex3D> Points { get; set; }
        /// <summary>
        /// 1Level morphing 시 morphAxis 출력
        /// </summary>
        public Vector3D Normal { get; set; }

        public VeldarexWdlTreeData ParentTreeNode { get; set; }
        public List<VeldarexWdlTreeData> Child { get; set; }

        internal string NodePath
        {
            get
            {
                if (ParentTreeNode == null) return Name;

                // The path is every ancestor's Name joined by single spaces, root first. It must
                // equal an AssemblyName in MATCHING_DATA for GetParts and GetTree to find the
                // node.
                return string.Format("{0} {1}", ParentTreeNode.NodePath, Name).Trim();
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <returns></returns>
        public VeldarexWdlTreeData()
        {
            Points = new List<Vertex3D>();
            Child = new List<VeldarexWdlTreeData>();
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="raw"></param>
        internal VeldarexWdlTreeData(string raw)
        {
            Points = new List<Vertex3D>();
            Child = new List<VeldarexWdlTreeData>();
            if (string.IsNullOrEmpty(raw)) return;

            string[] split = raw.Split(' ');

            if (split.Length == 2)
            {
                SetTreeLevel(split[0]);
                SetName(split[1]);
                return;
            }

            SetTreeLevel(split[0]);
            SetName(split[1]);

            // Tokens after the name are read in groups of three as points, stopping before the
            // last three, which hold the normal. With 11 tokens, i takes 2 and 5, giving two
            // points from tokens 2–7, and the normal comes from tokens 8–10.
            for (int i = 2; i < split.Length - 3; i += 3)
            {
                Vertex3D ver = new Vertex3D(split[i], split[i + 1], split[i + 2]);
                Points.Add(ver);
            }

            // Each normal component has its first character removed before parsing.
            Normal = new Vector3D(split[split.Length - 3].Substring(1), split[split.Length - 2].Substring(1), split[split.Length - 1].Substring(1));                
        }

        internal void SetName(string str)
        {
            FullName = str;
            string[] name = str.Split('/');
            // FullName keeps the whole token, while Name is the text before the first '/'. So
            // "B10/X" gives Name "B10".
            Name = name[0];
        }

        internal void SetTreeLevel(string str)
        {
            TreeLevel = Convert.ToInt32(str);
            // Depth is only the first digit of the level, so "203" gives TreeLevel 203 and Depth
            // 2. Depths of ten or more cannot be told apart.
            Depth = Convert.ToInt32(str.Substring(0, 1));
        }
    }
    
    /// <summary>
    /// Assembly Tree Data Class
    /// </summary>
    public class VeldarexWdlMatchingTree
    {
        /// <summary>
        /// Assembly 명칭
        /// </summary>
        public string AssemblyName { get; set; }

        /// <summary>
        /// Assmbely 명칭을 포함하는 Part List
        /// </summary>
        public Dictionary<string, string> Parts { get; set; }

        public VeldarexWdlMatchingTree()
        {
            Parts = new Dictionary<string, string>();
        }

        internal VeldarexWdlMatchingTree(string raw)
        {
            Parts = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(raw)) return;

            // A record must contain ':'. The assembly name comes before it and the comma-separated
            // parts after it.
            string[] split = raw.Split(':');
            AssemblyName = split[0];
            foreach (var part in split[1].Split(','))
            {
                if (!Parts.ContainsKey(part))
                {
                    // Key and value are both the part name, so the dictionary works as a set and
                    // repeated parts are stored once.
                    Parts.Add(part, part);
                }
            }
        }
    }

    public class VeldarexWdlJLData
    {
        public enum ShapeKind
        {
            PLATE       = 11,
            HOLE        = 12,
            BRACKET     = 13,
            COLLARPLATE = 14,
            FLANGE      = 15,
            PILLAR      = 16,
            LONGI       = 17,
            STIFFENER   = 18,
            TRANSV      = 19,
            FACE_3D     = 20
        }

        public enum WeldingKind
        {
            BUTT    = 0,
            FILLET  = 1
        }

        public enum WeldLineShapeKind
        {
            LINE    = 0,
            CURVE   = 1
        }
        public enum WeldLineKind
        {
            IN      = 0,
            OUT     = 1,
            HOLD    = 2
        }

        public enum WeldingPostureKind
        {
            FLAT    = 0,
            HORI    = 1,
            VERT    = 2,
            HR_OH   = 3
        }

        /// <summary>
        /// 101 태그 (기준 Part 형상 정보)
        /// </summary>
        public ShapeKind PartShape { get; set; }
        /// <summary>
        /// 101 태그(기준 Part명칭)
        /// </summary>
        public string Part { get; set; }
        /// <summary>
        /// 105 태그(기준 Part 중심 좌표)
        /// </summary>
        public Vertex3D PartCenter { get; set; }

        /// <summary>
        /// 201 태그(인접 Part 명칭)
        /// </summary>
        public string ContactPart { get; set; }
        /// <summary>
        /// 201 태그(인접 Part 형상 정보)
        /// </summary>
        public ShapeKind ContactPartShape { get; set; }
        /// <summary>
        /// 205 태그(인접 Part 중심 좌표)
        /// </summary>
        public Vertex3D ContactPartCenter { get; set; }
        /// <summary>
        /// 207 태그(용접선을 포함한 인접 Part 리스트)
        /// </summary>
        public List<string> ContactParts { get; set; }

        /// <summary>
        /// 900 Tag (Weld Line List)
        /// </summary>
        public List<VeldarexWdlJLDataPoint> WeldLine { get; set; }

        /// <summary>
        /// 301 태그(용접선 형상, 0 : Line, 1 : curve)
        /// </summary>
        public WeldLineShapeKind WeldLineShape { get; set; }
        /// <summary>
        /// 302 태그(용접선 종류, 0 : Butt, 1 : Fillet)
        /// </summary>
        public WeldingKind WeldingType { get; set; }
        /// <summary>
        /// 311 태그(Visible)
        /// </summary>
        public bool Visible { get; set; }
        /// <summary>
        /// 312 태그(Selectable)
        /// </summary>
        public bool Selection { get; set; }
        /// <summary>
        /// 401 태그(용접선 길이-기준곡선상의 길이)
        /// </summary>
        public float WeldLineLength { get; set; }
        /// <summary>
        /// 402 태그(인접 part material_weight)
        /// </summary>
        public string ContactPartWeight { get; set; }

        /// <summary>
        /// 501 Tag(Work Order Sign)
        /// </summary>
        public string Sign { get; set; }
        /// <summary>
        /// 502 Tag(Work Order Stage)
        /// </summary>
        public string Stage { get; set; }
        /// <summary>
        /// 503 Tag(Path Letter Code)
        /// </summary>
        public string ActCode { get; set; }
        /// <summary>
        /// 504 Tag(Path Direction)
        /// </summary>
        public string Direction { get; set; }
        /// <summary>
        /// 505 TAG(Welding Type detail)
        /// </summary>
        public string WeldingTypeDetail { get; set; }
        /// <summary>
        /// 506 TAG(Work Order Assembly)
        /// </summary>
        public string Assembly { get; set; }
        /// <summary>
        /// 507 TAG(Weld Line Group)
        /// </summary>
        public string WeldLineGroup { get; set; }
        /// <summary>
        /// 508 TAG(PR, LaserScope에서 사용)
        /// </summary>
        public string PR { get; set; }
        /// <summary>
        /// 509 TAG(Code, LaserScope에서 사용)
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 512 TAG(Weld Line ID)
        /// </summary>
        public string WeldLineID { get; set; }

        /// <summary>
        /// 600 TAG(Join Block)
        /// </summary>
        public string JoinBlock { get; set; }
        /// <summary>
        /// 601 TAG(SLOT)
        /// </summary>
        public string SLOT { get; set; }

        /// <summary>
        /// 701 Tag(Welding Posture Info - FLAT/HORI/VERT/HR/OH)
        /// </summary>
        public WeldingPostureKind WeldingPosture { get; set; }
        /// <summary>
        /// 702 Tag(Welding Joint Info)
        /// </summary>
        public string JointType { get; set; }
        /// <summary>
        /// 703 TAG(Welding Size Info - IN/OUT/HOLD)
        /// </summary>
        public WeldLineKind WeldLineType { get; set; }

        /// <summary>
        /// 생성자
        /// </summary>
        public VeldarexWdlJLData()
        {
            ContactParts = new List<string>();
            WeldLine = new List<VeldarexWdlJLDataPoint>();
        }

        internal void AddWeldPoint(string raw)
        {
            string[] data = raw.Split(' ');
            VeldarexWdlJLDataPoint pt = new VeldarexWdlJLDataPoint();
            // Tokens 1–3 are the start point and tokens 4–6 the end point; token 0 is the tag.
            pt.StartPoint   = new Vertex3D(data[1], data[2], data[3]);
            pt.EndPoint     = new Vertex3D(data[4], data[5], data[6]);
            WeldLine.Add(pt);
        }
    }

    public class VeldarexWdlJLDataPoint
    {
        public Vertex3D StartPoint { get; set; }
        public Vertex3D EndPoint { get; set; }
    }
}
