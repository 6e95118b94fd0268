using System.Collections.Generic;

namespace GalviTec.NET.Data
{
    /// <summary>
    /// One step of a clash move test: the step's own move (Distance) and rotation in degrees
    /// (Angle), the node transform after the step (Matrix), and the pose before the first step
    /// (FirstPosition), which every later step carries over; the test it ran in (TestID) and the clashes
    /// found after the step (MoveTestResult).
    /// </summary>
    public class ClashMoveTestItem
    {
        public int ID { get; set; }
        public Matrix3D FirstPosition { get; set; }
        public Matrix3D Matrix { get; set; }
        public Vector3D Distance { get; set; }
        public Vector3D Angle { get; set; }
        public int TestID { get; set; }
        public List<ClashTestResultItem> MoveTestResult { get; set; }
    }
}
