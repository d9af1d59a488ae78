/*
 * Menu entry holding a title, an icon source and a target Type.
 */
using System;

namespace MibeNor.Classes.Common
{
    class MasterPageItem
    {
        public string Title { get; set; }
        public string IconSource { get; set; }
        public Type TargetType { get; set; }
    }
}
