/*
 * Guild shop list response holding a result code, message, status and catalogs; list starts as an
 * empty array, not null.
 */
using System;


namespace Simulation
{
    public class SimJsonGuildShopList
    {
        public Int32   res = default(Int32);
        public String  msg = String.Empty;
        public Int32   stat = default(Int32);
        public SimJsonGuildShopCatalog[] list = new SimJsonGuildShopCatalog[0];
    }
}
