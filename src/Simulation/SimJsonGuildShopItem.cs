/*
 * Plain data for one shop item entry: a type string plus the id and val numbers.
 */
using System;


namespace Simulation
{
    public class SimJsonGuildShopItem
    {
        public String  type = String.Empty;
        public Int32   id = default(Int32);
        public Int32   val = default(Int32);
    }
}
