using System;
using System.Data;
using SellaTo.DataTier;

namespace SellaTo.LogicTier
{
  /// <summary>
  /// Base for providers that fill Table lazily; IsInvalidated makes the next query reload it.
  /// </summary>
  public abstract class BaseTableProvider : IDisposable
  {
    ///<summary> Table that contains the actual provided data.</summary>
    internal readonly DataTable Table;

    ///<summary> Soltenia knowledge-base database access object.</summary>
    protected readonly SolteniaKbAccess SolteniaKb;

    #region Constructor and Destructor
    public BaseTableProvider(SolteniaKbAccess solteniaKb)
    {
      if(solteniaKb == null)
        throw new ArgumentNullException(nameof(solteniaKb));
      SolteniaKb = solteniaKb;
      // Instantiate and invalidate the table.
      Table = new DataTable();
      // A new table is empty, so it starts invalidated to force a load on the first query.
      IsInvalidated = true;
    }

    ~BaseTableProvider()
    {
      Dispose();
    }

    public void Dispose()
    {
      if(IsDisposed == false)
      {
        Table.Dispose();
        IsDisposed = true;
        // IsDisposed makes later calls, including the finalizer's, do nothing.
        GC.SuppressFinalize(this);
      }
    }

    public bool IsDisposed { get; private set; }
    #endregion

    #region Query-Methods
    /// <summary>Indicates if the underlying data-table is invalidated and needs
    /// to be refreshed.</summary>
    public bool IsInvalidated { get; protected set; }

    /// <summary>Invalidates the underlying table. On the next query, the table
    /// will be refreshed.</summary>
    public virtual void Invalidate()
    {
      // Invalidate the table.
      IsInvalidated = true;
    }

    /// <summary>Clears the underlying not-disposed table. Rows are removed but
    /// there are no schema changes.</summary>
    public void Clear()
    {
      Table.Clear();
      // The emptied table counts as stale, so the next query refills it.
      IsInvalidated = true;
    }
    #endregion
  }
}
