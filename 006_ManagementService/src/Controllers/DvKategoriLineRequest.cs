/*
 * Request body carrying a list of DvKategoriLine rows in Detaylar.
 */
using ManagementDataAccess.Models;

namespace ManagementService.Controllers;
public class DvKategoriLineRequest
{
    public List<DvKategoriLine> Detaylar { get; set; }
}
