/*
 * Stores an indexed triangle mesh in three lists. AddVertex appends a position and a normal at the
 * same index and returns that index. AddTriangle appends three such indices, so each run of three
 * entries in Indices is one triangle. TriangleCount and IsEmpty are both derived from the length
 * of Indices.
 */
using System;
using System.Collections.Generic;
using GalviTec.NET.Data;

namespace GalviTec.NET.Utility.Generic
{
    /// <summary>
    /// 삼각형 메시 — 정점/법선/삼각형 인덱스
    /// </summary>
    internal sealed class GenMesh
    {
        public readonly List<GenPoint3> Positions = new List<GenPoint3>();
        public readonly List<GenPoint3> Normals = new List<GenPoint3>();
        public readonly List<int> Indices = new List<int>();

        public int TriangleCount { get { return Indices.Count / 3; } }

        public bool IsEmpty { get { return Indices.Count < 3; } }

        internal int AddVertex(GenPoint3 position, GenPoint3 normal)
        {
            this.Positions.Add(position);
            this.Normals.Add(normal);
            return this.Positions.Count - 1;
        }

        internal void AddTriangle(int a, int b, int c)
        {
            this.Indices.Add(a);
            this.Indices.Add(b);
            this.Indices.Add(c);
        }
    }
}
