/*
 * Reads the node tree of a container file into shared maps, then attaches property lists to the
 * nodes. GetModelStructure opens the header, finds the last structure block and chooses a layout
 * by header version. Below 302 it parses entity records one at a time. From 302 to 303 it reads a
 * table of contents followed by one name buffer. From 304 on it reads two table-of-contents
 * arrays, then a separate name block split into chunks. Each path fills ModelTreeNodeMap and
 * ChildParentRelationMap, which every node also receives, closes the file and calls LoadProperty,
 * which reopens it to fill PropertyMap; the query methods then read these maps and Roots.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GalviTec.NET.IxvizoCore {
    /// <summary>
    /// Uses base members from GenericFile: OpenHeader, FindLast, ReadDataBlock, the string readers,
    /// Close and m_header. The Version of m_header decides which parsing branch runs and which
    /// optional fields each record contains.
    /// </summary>
    public class StructureManager : GenericFile {
        #region Member Fields
        /// <summary>
        /// IXVIZO3 File
        /// </summary>
        public string ModelFile { get; set; }

        /// <summary>
        /// Only the constructors that take a file assign this from GetModelStructure's result, so
        /// it is null when loading fails. Calling GetModelStructure directly returns the roots but
        /// leaves this property unchanged.
        /// </summary>
        public List<ModelTreeNode> Roots { get; set; }

        #region Maps
        /// <summary>
        /// Keyed by entity id. Every node created during a load receives this same dictionary
        /// instance, so nodes and the manager see the same entries.
        /// </summary>
        public Dictionary<long, ModelTreeNode> ModelTreeNodeMap {get; set; }

        /// <summary>
        /// Maps a child entity id to its parent entity id. Every insertion first checks the key, so
        /// the first parent recorded for a child is kept and later ones are ignored.
        /// </summary>
        public Dictionary<long, long> ChildParentRelationMap { get; set; }

        /// <summary>
        /// Keyed by an int node id while entity ids elsewhere are long. Lookups from a node
        /// therefore convert the id with Convert.ToInt32.
        /// </summary>
        public Dictionary<int, List<NodeAttribute>> PropertyMap { get; set; }
        #endregion
        /// <summary>
        /// Set at the end of a successful load and on the early returns for a failed header open or
        /// a missing structure block.
        /// </summary>
        public long ElapsedMilliseconds { get; set; }

        #endregion

        /// <summary>
        /// Reflects the header of the file opened most recently, because it reads m_header
        /// directly.
        /// </summary>
        public int FileVersion {
            get {
                return m_header.Version;
            }
        }

        /// <summary>
        /// Constructor For An Assembly
        /// </summary>
        public StructureManager() {
            // Leaves the maps empty and Roots unassigned. A caller can load a file later through
            // GetModelStructure.
            InitData();
        }

        /// <summary>
        /// Constructor for IXVIZO3 Importer (Brower Control)
        /// </summary>
        public StructureManager(string File) {
            InitData();
            // Loads without body nodes, so the tree stops at parts.
            Roots = GetModelStructure(File, false);
        }

        /// <summary>
        /// Replaces the dictionaries with new instances instead of clearing them. Nodes from an
        /// earlier load keep references to the old maps and are not affected by a reload.
        /// </summary>
        private void InitData()
        {
            ModelTreeNodeMap = new Dictionary<long, ModelTreeNode>();
            ChildParentRelationMap = new Dictionary<long, long>();
            PropertyMap = new Dictionary<int, List<NodeAttribute>>();
        }

        /// <summary>
        /// Constructor for IXVIZO3 Importer (Brower Control)
        /// </summary>
        public StructureManager(string File, bool IncludeBody) {
            InitData();
            // When IncludeBody is true, body entities become nodes and are linked under their
            // parts.
            Roots = GetModelStructure(File, IncludeBody);
        }

        /// <summary>
        /// 파트 노드 트리를 읽어온다.
        /// </summary>
        public List<ModelTreeNode> GetModelStructure(string File, bool IncludeBody = false) {

            //Initialize Data
            InitData();

            // Kept so later calls, such as LoadProperty, can reopen the same path.
            ModelFile = File;

            //Start the Stopwatch
            System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();
            // Timing covers the structure parse and the property load, because the timer is
            // stopped only after LoadProperty returns.
            timer.Start();

            //Start Data Reading
            if (!OpenHeader(File)) {
                // On a header failure the file is closed and the elapsed time is still recorded
                // before returning null.
                Close();
                timer.Stop();
                ElapsedMilliseconds = timer.ElapsedMilliseconds;
                return null;
            }
            // A negative result means no structure block exists, and the load ends with null.
            int tempposStruct = FindLast(_CFContentsType.CTStructure);
            if (tempposStruct < 0) {
                Close();
                timer.Stop();
                ElapsedMilliseconds = timer.ElapsedMilliseconds;
                return null;
            }
            // The block is read fully into memory, and every later read in this method advances
            // through it in sequence.
            MemoryStream tempDataStruct = ReadDataBlock(tempposStruct);
            BinaryReader tempStreamStruct = new BinaryReader(tempDataStruct);
            tempStreamStruct.BaseStream.Position = 0;
            // The first Int32 is read and not used again. The second Int32 is the record count for
            // old files, and for newer files it bounds the loop that assigns names.
            int tempNodeMapsize = tempStreamStruct.ReadInt32();
            int rootEntityCount = tempStreamStruct.ReadInt32();
            // Old layout: each entity is a variable-length record whose size depends on its type.
            // A record can be read only after all earlier records have been read completely.
            if (this.m_header.Version < 302) {
                for (int i = 0; i < rootEntityCount; i++) {
                    // Each record begins with an Int32 id, an Int32 type and UInt16 flags. The
                    // matching Import method reads any payload after that; the B-spline and NURBS
                    // cases, and types not listed, read nothing more.
                    int tempEntityid = tempStreamStruct.ReadInt32();
                    _EntityType tempEntityType = (_EntityType)tempStreamStruct.ReadInt32();
                    UInt16 tempInstSizeFlags = tempStreamStruct.ReadUInt16();
                    int tempInstanceid = -1;

                    switch(tempEntityType) {
                        case _EntityType.EntCurveBSpline: {
                            break;
                        }
                        case _EntityType.EntSurfNurbs: {
                            break;
                        }
                        case _EntityType.EntAssembly: {
                            // ImportAssembly adds the node and records itself as the parent of
                            // every listed child id.
                            ImportAssembly(tempStreamStruct, tempEntityid, ModelTreeNodeMap, ChildParentRelationMap);
                            break;
                        }
                        case _EntityType.EntPart: {
                            // ImportPart links body children only when IncludeBody is set, but it
                            // always reads their ids so the stream stays aligned.
                            ImportPart(tempStreamStruct, tempEntityid, ModelTreeNodeMap, ChildParentRelationMap, IncludeBody);
                            break;
                        }
                        case _EntityType.EntRefNode: {
                            // Reads nothing from the stream.
                            ImportRefNode(tempStreamStruct, tempEntityid);
                            break;
                        }
                        case _EntityType.EntBody: {
                            // From version 208 on, a body record carries an instance id. For older
                            // files tempInstanceid stays -1, so version 207 always goes to
                            // ImportBody.
                            if (this.m_header.Version >= 208)
                                tempInstanceid = tempStreamStruct.ReadInt32();

                            // A non-negative instance id routes to ImportBodyInstance, which reads
                            // nothing further.
                            if (tempInstanceid >= 0)
                                ImportBodyInstance(tempStreamStruct, tempEntityid);
                            else
                                ImportBody(tempStreamStruct, tempEntityid, ModelTreeNodeMap, ChildParentRelationMap, IncludeBody);
                            break;
                        }
                        case _EntityType.EntBinaryBlock: {
                            // Consumes the block header and loads the data block it refers to; no
                            // node is created.
                            ImportEntBinaryBlock(tempStreamStruct, tempEntityid, ModelTreeNodeMap, ChildParentRelationMap, IncludeBody);
                            break;
                        }
                    }
                }

                // The streams and the file are closed before LoadProperty, which opens the file
                // again.
                tempStreamStruct.Close();
                tempDataStruct.Close();

                Close();

                // Nodes whose ParentNode is null are returned as roots.
                List<ModelTreeNode> modelroots = new List<ModelTreeNode>();
                foreach (var item in this.ModelTreeNodeMap) {
                    if (item.Value.ParentNode == null) {
                        modelroots.Add(item.Value);
                    }
                }

                // Fills PropertyMap for the ids read from the file's property tables.
                LoadProperty(File);

                timer.Stop();
                ElapsedMilliseconds = timer.ElapsedMilliseconds;

                return modelroots;
            }
            else if (this.m_header.Version >= 302 && this.m_header.Version < 304) {
                // Each HeaderTocTableItem constructor reads one entry from the stream, so this
                // count must match the number of entries stored.
                int count = tempStreamStruct.ReadInt32();
                List<HeaderTocTableItem> tocItem = new List<HeaderTocTableItem>();
                List<NameTocTableItem> nameItem = new List<NameTocTableItem>();
                for (int i = 0; i < count; i++) {
                    HeaderTocTableItem item = new HeaderTocTableItem(tempStreamStruct);
                    tocItem.Add(item);

                    // nameItem stays index-aligned with tocItem, so entry i of one list describes
                    // entry i of the other.
                    NameTocTableItem item2 = new NameTocTableItem();
                    nameItem.Add(item2);

                    ModelTreeNode modelTree = null;
                    if (item.Type == _EntityType.EntAssembly) {
                        // Node kind comes from the entry type and the bounding box comes from the
                        // entry. Body entries produce a node only when IncludeBody is set; other
                        // types produce none.
                        modelTree = new ModelTreeNode(ModelTreeNodeKind.ASSEMBLY, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                    }
                    else if (item.Type == _EntityType.EntPart) {
                        modelTree = new ModelTreeNode(ModelTreeNodeKind.PART, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                    }
                    else if (item.Type == _EntityType.EntBody) {
                        if (IncludeBody) {
                            modelTree = new ModelTreeNode(ModelTreeNodeKind.BODY, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                        }
                    }
                    // A repeated index keeps the first node, and entries that produced no node are
                    // not added.
                    if (!this.ModelTreeNodeMap.ContainsKey(Convert.ToInt64(item.Index)) && modelTree != null) {
                        this.ModelTreeNodeMap.Add(Convert.ToInt64(item.Index), modelTree);
                    }
                    // The parent link is recorded for every entry, including bodies that got no
                    // node, with first-wins behavior.
                    if (!this.ChildParentRelationMap.ContainsKey(Convert.ToInt64(item.Index))) {
                        this.ChildParentRelationMap.Add(Convert.ToInt64(item.Index), Convert.ToInt64(item.ParentIndex));
                    }
                }

                // The length must fit in the bytes still left in the block, otherwise
                // InvalidDataException is thrown before any allocation.
                int len = tempStreamStruct.ReadInt32();
                if (len < 0 || len > tempStreamStruct.BaseStream.Length - tempStreamStruct.BaseStream.Position)
                    throw new InvalidDataException("Invalid name block length.");
                byte[] buff = new byte[len];
                tempStreamStruct.BaseStream.Read(buff, 0, len);
                // Names are stored one after another in entry order, and NameIndex is each name's
                // byte length. For example, lengths 10 and 6 occupy bytes 0-9 and 10-15, which is
                // five and three UTF-16 characters.
                Int32 start = 0;
                for (int i = 0; i < rootEntityCount; i++) {
                    // Runs rootEntityCount times but skips any index past the end of tocItem.
                    if (i <= tocItem.Count - 1) {
                        // Only assemblies, parts and bodies with a positive length consume bytes.
                        // Other entries consume none, so the buffer order must follow the entry
                        // order exactly.
                        if (tocItem[i].NameIndex > 0 && (tocItem[i].Type == _EntityType.EntAssembly || tocItem[i].Type == _EntityType.EntPart || tocItem[i].Type == _EntityType.EntBody)) {
                            nameItem[i].Position = start;
                            int strlen = tocItem[i].NameIndex;
                            nameItem[i].StringCount = strlen;

                            // Rejects a name that would extend past the end of the buffer.
                            if (strlen > buff.Length - start)
                                throw new InvalidDataException("Invalid node name length.");

                            byte[] tmp = new byte[strlen];
                            Array.Copy(buff, start, tmp, 0, strlen);
                            // Decodes the bytes as UTF-16 little-endian, then removes embedded NUL
                            // characters and surrounding whitespace.
                            string nodeName = System.Text.Encoding.Unicode.GetString(tmp);
                            nodeName = nodeName.Replace("\0", "");
                            nodeName = nodeName.Trim();

                            nameItem[i].Name = nodeName;
                            // The offset advances even when no node receives the name, such as
                            // bodies loaded without IncludeBody, so later names stay aligned.
                            start += tocItem[i].NameIndex;

                            if (this.ModelTreeNodeMap.ContainsKey(Convert.ToInt64(tocItem[i].Index))) {
                                this.ModelTreeNodeMap[Convert.ToInt64(tocItem[i].Index)].NodeName = nodeName;
                            }
                        }
                    }
                }

                // Collects roots and rebuilds each parent's ChildEntityId from the relation map.
                // For example, node 5 with recorded parent 2 is appended to node 2's children if
                // node 2 exists.
                List<ModelTreeNode> modelroots = new List<ModelTreeNode>();
                foreach (var item in this.ModelTreeNodeMap) {
                    if (item.Value.ParentNode == null) {
                        modelroots.Add(item.Value);
                    }
                    // The node's ChildParentRelationMap is the same dictionary as
                    // this.ChildParentRelationMap, so this lookup reads the links recorded above.
                    if (item.Value.ChildParentRelationMap.ContainsKey(item.Key)) {
                        long temp = item.Value.ChildParentRelationMap[item.Key];
                        if (this.ModelTreeNodeMap.ContainsKey(temp)) {
                            this.ModelTreeNodeMap[temp].ChildEntityId.Add(item.Key);
                        }
                    }
                }

                // Everything is closed before LoadProperty reopens the file.
                tempStreamStruct.Close();
                tempDataStruct.Close();

                Close();

                LoadProperty(File);

                timer.Stop();
                ElapsedMilliseconds = timer.ElapsedMilliseconds;
                return modelroots;
            }
            else if (this.m_header.Version >= 304) {
                // The first value is read only to advance the stream. The next two are the number
                // of items in the first array and the unsigned number of items in the second.
                int HeaderTocTableItemArrayOffs = tempStreamStruct.ReadInt32();
                int HeaterTocNumItem = tempStreamStruct.ReadInt32();
                UInt32 HeaderTocNumArrayOffs = tempStreamStruct.ReadUInt32();

                List<HeaderTocTableItem> tocItem = new List<HeaderTocTableItem>();
                List<NameTocTableItem> nameItem = new List<NameTocTableItem>();
                //First header
                for (int i = 0; i < HeaterTocNumItem; i++) {
                    HeaderTocTableItem item = new HeaderTocTableItem(tempStreamStruct);
                    tocItem.Add(item);

                    NameTocTableItem item2 = new NameTocTableItem();
                    nameItem.Add(item2);

                    ModelTreeNode modelTree = null;
                    if (item.Type == _EntityType.EntAssembly) {
                        modelTree = new ModelTreeNode(ModelTreeNodeKind.ASSEMBLY, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                    }
                    else if (item.Type == _EntityType.EntPart) {
                        modelTree = new ModelTreeNode(ModelTreeNodeKind.PART, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                    }
                    else if (item.Type == _EntityType.EntBody) {
                        if (IncludeBody) {
                            modelTree = new ModelTreeNode(ModelTreeNodeKind.BODY, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                        }
                    }

                    if (!this.ModelTreeNodeMap.ContainsKey(Convert.ToInt64(item.Index)) && modelTree != null) {
                        this.ModelTreeNodeMap.Add(Convert.ToInt64(item.Index), modelTree);
                    }

                    if (!this.ChildParentRelationMap.ContainsKey(Convert.ToInt64(item.Index))) {
                        this.ChildParentRelationMap.Add(Convert.ToInt64(item.Index), Convert.ToInt64(item.ParentIndex));
                    }
                }

                //Second Header
                for (long i = 0; i < HeaderTocNumArrayOffs; i++) {
                    HeaderTocTableItem item = new HeaderTocTableItem(tempStreamStruct);
                    tocItem.Add(item);

                    NameTocTableItem item2 = new NameTocTableItem();
                    nameItem.Add(item2);

                    ModelTreeNode modelTree = null;
                    if (item.Type == _EntityType.EntAssembly) {
                        modelTree = new ModelTreeNode(ModelTreeNodeKind.ASSEMBLY, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                    }
                    else if (item.Type == _EntityType.EntPart) {
                        modelTree = new ModelTreeNode(ModelTreeNodeKind.PART, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                    }
                    else if (item.Type == _EntityType.EntBody) {
                        if (IncludeBody) {
                            modelTree = new ModelTreeNode(ModelTreeNodeKind.BODY, Convert.ToInt64(item.Index), ModelTreeNodeMap, ChildParentRelationMap, PropertyMap, item.BoundBox);
                        }
                    }

                    if (!this.ModelTreeNodeMap.ContainsKey(Convert.ToInt64(item.Index)) && modelTree != null) {
                        this.ModelTreeNodeMap.Add(Convert.ToInt64(item.Index), modelTree);
                    }

                    if (!this.ChildParentRelationMap.ContainsKey(Convert.ToInt64(item.Index))) {
                        this.ChildParentRelationMap.Add(Convert.ToInt64(item.Index), Convert.ToInt64(item.ParentIndex));
                    }
                }

                // Only the in-memory structure reader is released here; the file stays open for
                // the name block lookup.
                tempStreamStruct.Close();
                tempDataStruct.Close();

                #region Name Structure Load
                // Without a name-structure block the file is closed and the load returns null.
                tempposStruct = FindLast(_CFContentsType.CTNameStructure);
                if (tempposStruct < 0) {
                    Close();
                    return null;
                }
                tempDataStruct = ReadDataBlock(tempposStruct);
                tempStreamStruct = new BinaryReader(tempDataStruct);
                tempStreamStruct.BaseStream.Position = 0;
                #endregion

                // Reads the number of name chunks. Each chunk is stored as an Int32 byte length
                // followed by that many bytes.
                int nameMapsize = tempStreamStruct.ReadInt32();
                List<byte[]> blockDataArray = new List<byte[]>();
                List<int> offsetList = new List<int>();
                int offset = 0;
                for (int i = 0; i < nameMapsize; i++) {
                    offset = tempStreamStruct.ReadInt32();
                    // Chunks with zero or negative length are skipped, so blockDataArray and
                    // offsetList can hold fewer than nameMapsize entries.
                    if (offset > 0) {
                        // A chunk length larger than the remaining block throws
                        // InvalidDataException.
                        if (offset > tempStreamStruct.BaseStream.Length - tempStreamStruct.BaseStream.Position)
                            throw new InvalidDataException("Invalid name block length.");
                        byte[] tempbyte = new byte[offset];
                        tempStreamStruct.BaseStream.Read(tempbyte, 0, offset);
                        blockDataArray.Add(tempbyte);
                        offsetList.Add(offset);
                    }
                }

                // Cursor state: start is the byte offset in the current chunk, index is the chunk
                // number and offset is that chunk's length. At least one non-empty chunk is
                // needed, or the first list access throws.
                int strlen;
                int start = 0;
                int index = 0;
                offset = offsetList[index];
                byte[] blockData = blockDataArray[index];

                for (int i = 0; i < rootEntityCount; i++) {
                    if (i < tocItem.Count && tocItem[i].NameIndex > 0 && (tocItem[i].Type == _EntityType.EntAssembly || tocItem[i].Type == _EntityType.EntPart || tocItem[i].Type == _EntityType.EntBody)) {
                        nameItem[i].Position = start;
                        strlen = tocItem[i].NameIndex;
                        nameItem[i].StringCount = strlen;
                        // A name never spans two chunks; the reader moves to the next chunk only
                        // when start exactly equals the current chunk length. For example, with
                        // chunks of 8 and 12 bytes and names of 4, 4 and 6 bytes, the third name
                        // begins at byte 0 of the second chunk.
                        if (start == offset) {
                            start = 0;
                            index++;
                            // When index reaches nameMapsize it is clamped back to the last chunk,
                            // and offset keeps its previous value.
                            if (index != nameMapsize)
                                offset = offsetList[index];
                            else {
                                index = nameMapsize - 1;
                            }

                            blockData = blockDataArray[index];
                        }

                        // Checks the name length against the current chunk only.
                        if (strlen > blockData.Length - start)
                            throw new InvalidDataException("Invalid node name length.");

                        byte[] tmp = new byte[strlen];
                        Array.Copy(blockData, start, tmp, 0, strlen);
                        string nodeName = System.Text.Encoding.Unicode.GetString(tmp);
                        nodeName = nodeName.Replace("\0", "");
                        nodeName = nodeName.Trim();
                        nameItem[i].Name = nodeName;

                        start += tocItem[i].NameIndex;

                        // Names go only to entries that have a node; the cursor moves on for the
                        // others too.
                        if (this.ModelTreeNodeMap.ContainsKey(Convert.ToInt64(tocItem[i].Index))) {
                            this.ModelTreeNodeMap[Convert.ToInt64(tocItem[i].Index)].NodeName = nodeName;
                        }
                    }
                }

                #region Structer node List
                // Applies the same root collection and ChildEntityId rebuild as the 302 and 303
                // layout.
                List<ModelTreeNode> modelNodeList = new List<ModelTreeNode>();
                foreach (var item in this.ModelTreeNodeMap) {
                    if (item.Value.ParentNode == null) {
                        modelNodeList.Add(item.Value);
                    }
                    if (item.Value.ChildParentRelationMap.ContainsKey(item.Key)) {
                        long temp = item.Value.ChildParentRelationMap[item.Key];
                        if (this.ModelTreeNodeMap.ContainsKey(temp)) {
                            this.ModelTreeNodeMap[temp].ChildEntityId.Add(item.Key);
                        }
                    }
                }
                #endregion

                // This second close releases the name-block reader, before the file itself is
                // closed.
                tempStreamStruct.Close();
                tempDataStruct.Close();
                Close();

                // This must run after the structure streams and the file are closed, since it reopens the file.
                LoadProperty(File);

                // The elapsed time includes the property load on this path.
                timer.Stop();
                ElapsedMilliseconds = timer.ElapsedMilliseconds;
                return modelNodeList;
            }
            
            return null;
        }

        /// <summary>
        /// 노드 헤더 읽기
        /// </summary>
        private void ImportNodeHeader(BinaryReader stream, ModelTreeNode node) {
            // Reads the name, then UInt16 flags, then optional sections in a fixed order: user,
            // transform, alias, attributes, metadata, materials, versioned properties, and finally
            // the bounding box. Only the name and the box are kept on the node.
            string tempNodeName = ReadStringUnicode(stream);
            node.NodeName = tempNodeName;
            UInt16 tempFlags = stream.ReadUInt16();
            // Flag bit values as tested: 32 user, 1 transform, 128 alias, 16 attributes, 512
            // metadata, 1024 materials, 2048 obsolete. The read order below differs from the bit
            // order.
            bool _NIF_User = (tempFlags & 32) == 32;
            bool _NIF_Transform = (tempFlags & 1) == 1;
            bool _NIF_Alias = (tempFlags & 128) == 128;
            bool _NIF_Attributes = (tempFlags & 16) == 16;
            bool _NIF_Metadata = (tempFlags & 512) == 512;
            bool _NIF_Materials = (tempFlags & 1024) == 1024;
            bool _NIF_Obsolete = (tempFlags & 2048) == 2048;

            if (_NIF_User) {
                // The user section is one Int32.
                int tempRdata = stream.ReadInt32();
            }
            if (_NIF_Transform) {
                // The transform section is 16 floats, which is 64 bytes.
                float[] transform = new float[16];
                for (int i = 0; i < 16; i++)
                    transform[i] = stream.ReadSingle();
            }

            if (_NIF_Alias) {
                string tempStr = ReadStringUnicode(stream);
            }

            if (_NIF_Attributes) {
                bool _bIsPod = true;
                // Files before version 202 have no POD flag, so attributes are treated as POD.
                if (this.m_header.Version >= 202) {
                    _bIsPod = stream.ReadBoolean();
                }
                if (!_bIsPod) {
                    // A non-POD attribute section is a single Int32.
                    int tempStream = stream.ReadInt32();
                } else {
                    if (!_NIF_Obsolete) {
                        Int16 attrSize = 0;
                        // The POD form is an Int16 count, then for each attribute a Unicode key,
                        // UInt16 index, Unicode value and UInt16 type.
                        attrSize = stream.ReadInt16();
                        for (int i = 0; i < attrSize; i++) {
                            NodeAttribute attr = new NodeAttribute();
                            attr.Key = ReadStringUnicode(stream);
                            attr.Index = stream.ReadUInt16();
                            attr.Value = ReadStringUnicode(stream);
                            attr.ValueType = (_PropertyType)stream.ReadUInt16();
                        }
                    } else {
                        // The obsolete POD form is two Int32 values.
                        int tempStream = stream.ReadInt32();
                        tempStream = stream.ReadInt32();
                    }
                }
            }
            if (_NIF_Metadata) {
                // Metadata is an Int32 count of Unicode key/value pairs, given 1-based indexes. A
                // count of zero or less reads nothing more.
                int count = stream.ReadInt32();
                if (count > 0) {
                    for (int i = 0; i < count; i++) {
                        NodeAttribute attr = new NodeAttribute();
                        attr.Index = Convert.ToUInt16(i + 1);
                        attr.Key = ReadStringUnicode(stream);
                        attr.Value = ReadStringUnicode(stream);
                    }
                }
            }

            if (_NIF_Materials) {
                // The materials section is 6 floats, then 16 floats, then a UInt32, which is 92
                // bytes in total.
                float[] tempFloat = new float[6];
                for (int i = 0; i < 6; i++)
                    tempFloat[i] = stream.ReadSingle();
                float[] tempFloat2 = new float[16];
                for (int i = 0; i < 16; i++)
                    tempFloat2[i] = stream.ReadSingle();

                UInt32 tempRint2 = stream.ReadUInt32();
            }

            if (this.m_header.Version >= 205) {
                // From version 205 a UInt16-counted list follows. Each entry reads two Int32
                // sizes, then moves the stream position forward by valueSz.
                UInt16 countprops = stream.ReadUInt16();
                for (int i = 0; i < countprops; i++) {
                    var nameSz = stream.ReadInt32(); //Property Name
                    var valueSz = stream.ReadInt32(); //Property value
                    stream.BaseStream.Position += valueSz;
                }
            }

            // The first three floats form one corner vertex and the last three the other.
            float[] boundBoxinfo = new float[6];
            for (int i = 0; i < 6; i++)
                boundBoxinfo[i] = stream.ReadSingle();
            node.BoundBox = new GalviTec.NET.Data.BoundBox3D(new GalviTec.NET.Data.Vertex3D(boundBoxinfo[0], boundBoxinfo[1], boundBoxinfo[2]), new GalviTec.NET.Data.Vertex3D(boundBoxinfo[3], boundBoxinfo[4], boundBoxinfo[5]));
        }

        /// <summary>
        /// Assembly
        /// </summary>
        private ModelTreeNode ImportAssembly(BinaryReader stream, long EntityId, Dictionary<long, ModelTreeNode> NODE_MAP, Dictionary<long, long> PNODE_MAP) {
            // The node is created before the header is read so the header can set its name and
            // box. The returned node is not used by the caller; registration happens through
            // NODE_MAP.
            ModelTreeNode node = new ModelTreeNode(ModelTreeNodeKind.ASSEMBLY, EntityId, NODE_MAP, PNODE_MAP, this.PropertyMap);
            ImportNodeHeader(stream, node);

            // An existing entry with this id is kept, and the new node is added only if the id is
            // absent.
            if (!NODE_MAP.ContainsKey(EntityId))
                NODE_MAP.Add(node.EntityId, node);

            // Child ids are stored as a list of Int32 values with an Int32 count in front. Each
            // child is given this assembly as parent unless another parent was recorded first.
            int childCount = stream.ReadInt32();
            for (int i = 0; i < childCount; i++) {
                int id = stream.ReadInt32();
                node.ChildEntityId.Add(id);
                if (!PNODE_MAP.ContainsKey(id))
                    PNODE_MAP.Add(id, node.EntityId);
            }
            return node;
        }

        /// <summary>
        /// Part
        /// </summary>
        private ModelTreeNode ImportPart(BinaryReader stream, long EntityId, Dictionary<long, ModelTreeNode> NODE_MAP, Dictionary<long, long> PNODE_MAP, bool IncludeBody) {
            // Same layout as an assembly, but child links are recorded only when IncludeBody is
            // set.
            ModelTreeNode node = new ModelTreeNode(ModelTreeNodeKind.PART, EntityId, NODE_MAP, PNODE_MAP, this.PropertyMap);
            ImportNodeHeader(stream, node);

            if (!NODE_MAP.ContainsKey(EntityId))
                NODE_MAP.Add(node.EntityId, node);

            int childCount = stream.ReadInt32();
            for (int i = 0; i < childCount; i++) {
                // The id is read on every pass, whether or not it is linked, to keep the stream
                // aligned for the next record.
                int id = stream.ReadInt32();
                if (IncludeBody) {
                    node.ChildEntityId.Add(id);

                    if (!PNODE_MAP.ContainsKey(id))
                        PNODE_MAP.Add(id, node.EntityId);
                }
            }
            return node;
        }

        /// <summary>
        /// Ref Node, Not Used
        /// </summary>
        private void ImportRefNode(BinaryReader stream, long EntityId) { }

        /// <summary>
        /// Body
        /// </summary>
        private void ImportBody(BinaryReader stream, long EntityId, Dictionary<long, ModelTreeNode> NODE_MAP, Dictionary<long, long> PNODE_MAP, bool IncludeBody) {
            ModelTreeNode node = new ModelTreeNode(ModelTreeNodeKind.BODY, EntityId, NODE_MAP, PNODE_MAP, this.PropertyMap);
            // An empty or null stored name becomes "Body".
            string tempName = ReadStringUnicode(stream);
            if (String.IsNullOrEmpty(tempName)) {
                tempName = "Body";
            }
            node.NodeName = tempName;

            // The body is always parsed, but it is registered as a node only when IncludeBody is
            // set.
            if (IncludeBody)
                if (!NODE_MAP.ContainsKey(EntityId))
                    NODE_MAP.Add(node.EntityId, node);

            // Every remaining field is read only to advance the stream, and each version gate must
            // match the writer. Version 207 adds a hash, 201 an enhancement float, 203
            // visualization bits and 205 the attribute list.
            if (this.m_header.Version >= 207) {
                Int32 tempHashCode = stream.ReadInt32();
            }
            // When hasData is set, one Int32 follows before the bounding box.
            bool hasData = stream.ReadBoolean();
            if (hasData) {
                Int32 outlineBuffersize = stream.ReadInt32();//BoundDataBlock
            }
            float[] boundBoxinfo = new float[6];
            for (int i = 0; i < 6; i++)
                boundBoxinfo[i] = stream.ReadSingle();
            node.BoundBox = new GalviTec.NET.Data.BoundBox3D(new GalviTec.NET.Data.Vertex3D(boundBoxinfo[0], boundBoxinfo[1], boundBoxinfo[2]), new GalviTec.NET.Data.Vertex3D(boundBoxinfo[3], boundBoxinfo[4], boundBoxinfo[5]));

            if (this.m_header.Version >= 201) {
                float ev = stream.ReadSingle(); //Ver 2.2 Enhanced visualization factor
            }

            if (this.m_header.Version >= 203) {
                bool hasVisProp = stream.ReadBoolean(); //Ver 2.4 Visualization properties present
                if (hasVisProp) {
                    Int16 visPropBits = stream.ReadInt16(); //Visualization properties bits
                }
            }
            if (this.m_header.Version >= 205) {
                //Massproperty
                UInt16 attribCount = stream.ReadUInt16();
                // Each attribute is an Int32 type and an Int32 size. Density reads one float, and
                // every other type, mass properties included, is skipped by its size.
                for (int i = 0; i < attribCount; i++) {
                    _AttrType atttype = (_AttrType)stream.ReadInt32();
                    Int32 attrsz = stream.ReadInt32();
                    //@NOTE- You need to read stream in CAM in attribType order, so here, 
                    //we're not following that. We inspect type and jump to know offset from start of that node
                    //for the time being, as we're not using the attributes. 
                    if (atttype == _AttrType.AttrMassProp) {
                        stream.BaseStream.Position += attrsz;
                    } else if (atttype == _AttrType.AttrDensity) {
                        float density = stream.ReadSingle();
                    } else {
                        stream.BaseStream.Position += attrsz;
                    }
                }
            }
        }

        /// <summary>
        /// BodyInstance, Not Used
        /// </summary>
        private void ImportBodyInstance(BinaryReader stream, long EntityId) { }

        /// <summary>
        /// Binary Block, Not Used
        /// </summary>
        private void ImportEntBinaryBlock(BinaryReader stream, long EntityId, Dictionary<long, ModelTreeNode> NODE_MAP, Dictionary<long, long> PNODE_MAP, bool IncludeBody) {
            // Reads two Int32 type ids, an ASCII string and an Int32 block index, then loads the
            // data block at that index.
            int EntitymajorTypeID = stream.ReadInt32();
            int EntityminorTypeID = stream.ReadInt32();
            string temp = ReadStringAscii(stream);
            int entityData = stream.ReadInt32();
            MemoryStream stream0 = ReadDataBlock(entityData);
        }

        #region Property
        /// <summary>
        /// Must run after the structure streams and the file are closed, since it opens the file
        /// again from the start. A header failure returns without changes to PropertyMap.
        /// </summary>
        private void LoadProperty(string File) {
            //Start Data Reading
            if (!OpenHeader(File)) {
                Close();
                return;
            }
            // When no property index block exists, PropertyMap keeps whatever it already holds,
            // which is empty after a new load.
            int tempPropertyTableIndex = FindLast(_CFContentsType.CTNodePropTableIndices);
            List<int> propTableIndices = new List<int>();
            if (tempPropertyTableIndex >= 0) {
                propTableIndices = LoadPropertyTableIndices(tempPropertyTableIndex);
                // Each listed table is loaded in order, so tables later in the list add their
                // properties after earlier ones.
                for (int i = 0; i < propTableIndices.Count; i++) {
                    LoadPropertyTableItem(i, propTableIndices[i]);
                }
            }
            Close();
        }

        private List<int> LoadPropertyTableIndices(int PropertyTableIndex) {
            // Block layout is an Int32 count followed by that many Int32 block indices.
            MemoryStream tempData = ReadDataBlock(PropertyTableIndex);
            BinaryReader tempStream = new BinaryReader(tempData);
            tempStream.BaseStream.Position = 0;
            int count = tempStream.ReadInt32();
            List<int> tableIndices = new List<int>();

            for (int i = 0; i < count; i++) {
                int tableIndex = tempStream.ReadInt32();
                tableIndices.Add(tableIndex);
            }

            tempStream.Close();
            tempData.Close();

            return tableIndices;
        }

        /// <summary>
        /// Block layout is an Int32 record count. Each record holds an Int32 node id, an Int16
        /// property count, then ASCII key, UInt16 index, ASCII value and UInt16 type per property.
        /// </summary>
        private void LoadPropertyTableItem(int TableIndex, int TableItem) {

            int tempPropertyTableIndex = TableItem;
            MemoryStream temp_Stream = ReadDataBlock(tempPropertyTableIndex);
            BinaryReader tempStream = new BinaryReader(temp_Stream);
            tempStream.BaseStream.Position = 0;

            int count = tempStream.ReadInt32();
            for (int i = 0; i < count; i++) {
                int nodeid = tempStream.ReadInt32();
                Int16 propertyCount = tempStream.ReadInt16();
                List<NodeAttribute> properties = new List<NodeAttribute>();
                // Properties are appended to any list a node already has. For example, node 7 with
                // 2 properties in one table and 3 in another ends with 5.
                if (this.PropertyMap.ContainsKey(nodeid)) {
                    properties = this.PropertyMap[nodeid];
                }

                for (int j = 0; j < propertyCount; j++) {
                    NodeAttribute nodeAttri = new NodeAttribute();
                    nodeAttri.Key = ReadStringAscii(tempStream);
                    nodeAttri.Index = tempStream.ReadUInt16();
                    nodeAttri.Value = ReadStringAscii(tempStream);
                    nodeAttri.ValueType = (_PropertyType)tempStream.ReadUInt16();
                    properties.Add(nodeAttri);
                }

                // When the key exists this assigns the same list object back, so the appended
                // items are already stored.
                if (this.PropertyMap.ContainsKey(nodeid)) {
                    this.PropertyMap[nodeid] = properties;
                } else {
                    this.PropertyMap.Add(nodeid, properties);
                }
            }
        }

        /// <summary>
        /// 노드 속성 읽기
        /// </summary>
        public List<NodeAttribute> GetProperty(int NodeId) {
            // Returns the stored list itself, so changes a caller makes to it change PropertyMap.
            // An unknown id returns a new empty list, never null.
            if (PropertyMap.ContainsKey(NodeId))
                return PropertyMap[NodeId];

            return new List<NodeAttribute>();
        }
        #endregion

        #region Public Method

        /// <summary>
        /// 이름이 일치하는 첫 노드의 경로를 반환한다.
        /// </summary>
        /// <returns></returns>
        public string GetNodePath(string NodeName) {
            // Returns the path of the first match in Dictionary enumeration order, which is not
            // guaranteed, so same-named nodes may give either path. No match returns an empty
            // string.
            string result = string.Empty;
            foreach (var item in this.ModelTreeNodeMap) {
                if (item.Value.NodeName == NodeName) {
                    result = item.Value.NodePath;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 이 모델의 구조계통을 을 리턴한다.
        /// </summary>
        /// <returns></returns>
        public List<ModelTreeNode> GetStructureNodeList() {
            // Flattens the tree depth-first in pre-order. For example, root A with children B and
            // C, where B has child D, yields A, B, D, C. Only nodes reachable from Roots through
            // Nodes are included.
            var retNodes = new List<ModelTreeNode>();
            for (int i = 0; i < Roots.Count; i++) {
                var pNode = Roots[i];
                retNodes.Add(pNode);
                if (pNode.Nodes.Count != 0) {
                    GetStructureNodeList(pNode, retNodes);
                }
            }

            return retNodes;
        }

        /// <summary>
        /// Recurses once per tree level and appends into the list passed in, keeping sibling order.
        /// </summary>
        private void GetStructureNodeList(ModelTreeNode pNode, List<ModelTreeNode> items) {
            for (int i = 0; i < pNode.Nodes.Count; i++) {
                var curNode = pNode.Nodes[i];
                items.Add(curNode);
                if (curNode.Nodes.Count != 0) {
                    GetStructureNodeList(curNode, items);
                }
            }
        }

        /// <summary>
        /// Model에 속한, 모든 노드의 갯수를 반환한다.
        /// Node.Count로 확인 할 수 있다.
        /// 따라서 갯수 확인의 용도로는 권장하지 않지만
        /// Multi-Thread환경에서 List의 데이터 액세스 문제가 있을 수 있으니
        /// List 의 Count가 아닌 Method로 체크하는 것을 권장한다.
        /// </summary>
        /// <returns></returns>
        public int GetNodeCount() {
            // Counts every entry in the map, so bodies are included only when the file was loaded
            // with IncludeBody.
            return ModelTreeNodeMap.Count;
        }

        /// <summary>
        /// Model에 속한, 특정 타입 노드들의 갯수를 반환
        /// </summary>
        /// <returns></returns>
        public int GetNodeCount(ModelTreeNodeKind NodeType) {
            // Scans the whole map linearly, comparing NodeType.
            int count = 0;
            foreach (var item in ModelTreeNodeMap) {
                if (item.Value.NodeType == NodeType)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 키워드가 일치 하는 ModelTreeNode 객체 리스트 리턴
        /// IncludeAttribute : 어트리뷰트 포함
        /// FullMatch : true일 경우, 이름 또는 어트리뷰트 Key OR Value가 완전히 일치 해야 검색
        /// ToUpper()를 이용, 소문자와 대문자 구분없이 검색
        /// </summary>
        public List<ModelTreeNode> SearchNodes(string Keyword, bool IncludeAttribute, bool FullMatch) {
            // Searches only nodes reachable from Roots. Case is ignored by upper-casing both
            // sides. FullMatch true needs equal text; false accepts a substring, so "bolt" finds
            // "M8 BOLT".
            List<ModelTreeNode> Searched = new List<ModelTreeNode>();
            foreach (var item in GetStructureNodeList()) {
                bool isFound = false;

                if (FullMatch) {
                    if (item.NodeName.ToUpper().Equals(Keyword.ToUpper())) {
                        Searched.Add(item);
                        isFound = true;
                    }
                } else {
                    if (item.NodeName.ToUpper().Contains(Keyword.ToUpper())) {
                        Searched.Add(item);
                        isFound = true;
                    }
                }

                // Properties are checked only when the name did not match, and the loop breaks
                // after the first matching property, so each node is added at most once.
                if (!isFound) {
                    if (IncludeAttribute) {
                        List<NodeAttribute> propList = new List<NodeAttribute>();
                        // Convert.ToInt32 throws OverflowException for entity ids beyond the int
                        // range.
                        if (this.PropertyMap.ContainsKey(Convert.ToInt32(item.EntityId))) {
                            foreach (var Property in PropertyMap[Convert.ToInt32(item.EntityId)]) {
                                if (FullMatch) {
                                    if (Property.Key.ToUpper().Equals(Keyword.ToUpper()) || Property.Value.ToUpper().Equals(Keyword.ToUpper())) {
                                        Searched.Add(item);
                                        break;
                                    }
                                } else {
                                    if (Property.Key.ToUpper().Contains(Keyword.ToUpper()) || Property.Value.ToUpper().Contains(Keyword.ToUpper())) {
                                        Searched.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Searched;
        }
        #endregion
    }

    #region Private Class Defined
    /// <summary>
    /// Internal holder with integer flags, 16-bit width and height, and a raw byte buffer; it has
    /// no behavior.
    /// </summary>
    class Thumbnail {
        public int flags;
        public UInt16 width;
        public UInt16 height;
        public byte[] buffer;
    }
    #endregion
}
