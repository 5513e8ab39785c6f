/*
 * Orders tree nodes by the integer after the last space in their text.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;

namespace Beaver
{
  public class TreeNodeComparer : Comparer<Node>
  {
    public override int Compare(Node x, Node y)
    {
      string[] str = x.Text.Split(' ');
      int wd;
      Int32.TryParse(str[str.Length - 1], out wd);

      string[] str1 = y.Text.Split(' ');
      int wl;
      Int32.TryParse(str1[str1.Length - 1], out wl);
      
      // Text without a trailing number parses as 0, and returning wl - wd then places such nodes
      // after numbered ones: "Part" against "Part 5" gives 5.
      if (wd == 0 || wl == 0)
      {
        return wl-wd;
      }
      return wd - wl;
    }
  }

}
