/*
 * A supplier record with contact, tax, IBAN, payment-term and opening-balance fields, optionally
 * linked to a Cari by CariId. It sits beside a separate payment request that carries only an
 * amount and a note.
 */
using System.ComponentModel.DataAnnotations;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Restoran.Application.Dtos.Requests
{
    public class TedarikciReq : MellanexDto
    {
        public string Ad { get; set; } = string.Empty;
        public string? Telefon { get; set; }
        public string? VergiNo { get; set; }
        public string? VergiDairesi { get; set; }
        public string? YetkiliKisi { get; set; }
        public string? Eposta { get; set; }
        public string? Adres { get; set; }
        public string? Iban { get; set; }
        /// <summary>
        /// VadeGunu is a whole number of days, 0 when omitted.
        /// </summary>
        public int VadeGunu { get; set; }
        public Guid? CariId { get; set; }
        public decimal AcilisBakiyesi { get; set; }
        public string? Notlar { get; set; }
        public string? TedarikListesi { get; set; }
        public bool Aktif { get; set; } = true;
    }

    public class TedarikciOdemeReq : MellanexDto
    {
        public decimal Tutar { get; set; }
        public string? Aciklama { get; set; }
    }
}
