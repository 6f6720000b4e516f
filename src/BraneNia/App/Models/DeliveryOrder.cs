/*
 * Queue entry naming a host delivery order by Guid, with its count of failed confirmation
 * attempts.
 */
using System;


namespace BraneNia.App.Models
{
    public class DeliveryOrder
    {
        public Guid Guid { get; set; }
        public int TryCount { get; set; }
    }
}
