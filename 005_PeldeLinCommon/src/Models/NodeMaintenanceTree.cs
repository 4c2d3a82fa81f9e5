/*
 * A node of a maintenance tree with an id, a name, four kind flags, its child nodes and a
 * reference to its parent by id and name.
 */
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class NodeMaintenanceTree
    {
        public int Id { get; set; }

        public string Name { get; set; }


        public bool IsGw { get; set; }
        public bool IsRd { get; set; }
        public bool IsMu { get; set; }
        public bool IsRel { get; set; }

        public List<NodeMaintenanceTree> Children { get; set; }

        public IdAndName ParentNode { get; set; }
    }
}
