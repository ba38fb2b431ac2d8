/*
 * Declares an empty public EntSiparisView, an internal holder of six double totals, and
 * BllSiparisDetay, a repository over LgOrfline that adds nothing to the generic Repository base.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Repository;
using ManagementDataAccess.Models;

namespace ManagementBusiness.Business;

public class EntSiparisView
{
}

internal class ToplamBilgileri
{
    public double KdvToplam { get; set; }

    public double IskontoToplam { get; set; }

    public double IndirimliToplam { get; set; }

    public double NetToplam { get; set; }

    public double ToplamSatir { get; set; }

    public double ToplamMiktar { get; set; }
}

/// <inheritdoc />
public class BllSiparisDetay : Repository<LgOrfline>
{
}
