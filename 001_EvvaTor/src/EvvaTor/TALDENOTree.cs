/*
 * A TreeView showing the three-level Land, Bezirk, Gruppe hierarchy of a TALDENOData. fillTree
 * builds sorted nodes whose text starts with the item's code or number. scanSelectedNode reverses
 * this by reading the first two characters of the selected node and of its ancestors and looking
 * the objects up again. Each selection refills the three active fields and, if a handler is set,
 * passes them on in a TALDENODataEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvvaTor
{
  public class TALDENOTree : TreeView
  {
    private TALDENOData bswdata;
    /// <summary>
    /// The three active fields are reset and refilled on every scan. Values set through the
    /// properties last only until the next selection or getSelectedEntry call.
    /// </summary>
    private TALDENOLand akLand;
    private TALDENOBezirk akBezirk;
    private TALDENOGruppe akGruppe;
    /// <summary>
    /// Public delegate field. While it is null, selections are not reported.
    /// </summary>
    public OnTALDENOTreeSelectionChanged TALDENOTreeSelectionChangedHandler=null;

    public TALDENOTree(TALDENOData bswdata)
    {
      this.bswdata = bswdata;
      this.AfterSelect+=new TreeViewEventHandler(TALDENOBaum_AfterSelect);
    }

    public TALDENOLand ActiveLand 
    {
      get { return akLand; }
      set { akLand = value; }
    }
    public TALDENOBezirk ActiveBezirk 
    {
      get { return akBezirk; }
      set { akBezirk = value; }
    }
    public TALDENOGruppe ActiveGruppe 
    {
      get { return akGruppe; }
      set { akGruppe = value;}
    }

    /// <summary>
    /// Rescans first, then returns the deepest filled level: a group node yields its Gruppe, a
    /// country node its Land, and no selection yields null.
    /// </summary>
    public object getSelectedEntry()
    {
      scanSelectedNode(SelectedNode);
      if (akGruppe != null)
        return akGruppe;
      if (akBezirk != null)
        return akBezirk;
      if (akLand != null)
        return akLand;
      return null;
    }

    private void TALDENOBaum_AfterSelect(object sender, TreeViewEventArgs e)
    {
      try
      {
        scanSelectedNode(SelectedNode);
        if (TALDENOTreeSelectionChangedHandler!=null)
          TALDENOTreeSelectionChangedHandler(this, new TALDENODataEvent(akLand, akBezirk, akGruppe));
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Node depth decides the level: a root is a Land, a child a Bezirk, a grandchild a Gruppe.
    /// Node texts must be at least two characters long, or Substring throws.
    /// </summary>
    private void scanSelectedNode(TreeNode selNode)
    {
      try
      {
        akLand = null;
        akBezirk = null;
        akGruppe = null;
        if (selNode == null)
          return;

        // If TryParse fails, it sets the out value to 0, so the -1 start values never reach the
        // lookups.
        long number=-1;
        long numberG=-1;

        if (selNode.Parent != null)
        {
          TreeNode n1 = selNode.Parent;
          if (n1.Parent != null)
          {
            TreeNode n2 = n1.Parent;
            // For a group node, the grandparent gives the Land code, the parent the Bezirk number
            // and the node itself the Gruppe number, e.g. "03 ..." under "01 ..." under "DE ..."
            // gives Gruppe 3 in Bezirk 1 of "DE".
            akLand = bswdata.getLandByID(n2.Text.Substring(0, 2));
            long.TryParse(n1.Text.Substring(0, 2), out number);
            akBezirk = bswdata.getBezirkByNr(akLand.ID, number);
            long.TryParse(selNode.Text.Substring(0, 2), out numberG);
            akGruppe = bswdata.getGruppeByNr(akLand.ID, akBezirk.Nummer, numberG);
          }
          else
          {
            akLand = bswdata.getLandByID(n1.Text.Substring(0, 2));
            long.TryParse(selNode.Text.Substring(0, 2), out number);
            akBezirk = bswdata.getBezirkByNr(akLand.ID, number);
          }
        }
        else
        {
          akLand = bswdata.getLandByID(selNode.Text.Substring(0, 2));
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// expandAll starts true only when there is a single Land. It stays true only while that Land
    /// has a single Bezirk. A Gruppe is auto-selected only if that Bezirk also has a single Gruppe.
    /// </summary>
    public void fillTree()
    {
      bool expandAll = false;

      Nodes.Clear();
      this.SuspendLayout();
      List<TALDENOLand> laenderlist = bswdata.getTaldenoLaender();
      laenderlist.Sort(new SortLaenderTreenodes());
      foreach (TALDENOLand land in laenderlist)
      {
        TreeNode tnland = Nodes.Add(land.ID + " " + land.Landname);
        // Counts bswdata.laender, not the sorted list returned by getTaldenoLaender.
        if (bswdata.laender.Count==1)
        {
          tnland.Expand();
          expandAll = true;
        }
        List<TALDENOBezirk> bezirkeList=new List<TALDENOBezirk>();
        foreach (long bid in land.BezirkeIDs)
        {
          TALDENOBezirk b = bswdata.getBezirkByID(bid);
          bezirkeList.Add(b);
        }

        bezirkeList.Sort(new SortBezirkTreenodes());

        foreach (TALDENOBezirk b in bezirkeList)
        {
          TreeNode tnbez = tnland.Nodes.Add(b.NummerAsString + "  " + b.Name);
          if (land.BezirkeIDs.Count == 1 && expandAll != false)
            tnbez.Expand();
          else
            expandAll = false;
          List<TALDENOGruppe> gruppenList=new List<TALDENOGruppe>();
          foreach (long gid in b.GruppenIDs)
          {
            gruppenList.Add(bswdata.getGruppeByID(gid));
          }
          gruppenList.Sort(new SortGruppenTreenodes());

          foreach (TALDENOGruppe g in gruppenList)
          {
            TreeNode tngruppe = tnbez.Nodes.Add(g.NummerAsString + "  " + g.Name);
            if(expandAll && b.GruppenIDs.Count==1)
            {
              // Setting SelectedNode raises AfterSelect, so the selection handler already fires
              // during filling.
              SelectedNode = tngruppe;
              tngruppe.Checked = true;
            }
          }
        }
      }
      this.PerformLayout();
    }

    /// <summary>
    /// Update forces the emptied control to repaint at once instead of waiting for the next paint
    /// message.
    /// </summary>
    public void clear()
    {
      this.Invalidate();
      Nodes.Clear();
      this.Update();
    }
  }
}
