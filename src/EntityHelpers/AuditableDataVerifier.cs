/*
 * Sends the string form of each Address.PropertyMetadata value to every subscriber of OnPrint.
 * Subscribers live in one multicast delegate field that the event accessors update with a
 * compare-and-swap loop. PrintAll checks that a subscriber exists, then VerifyAddress invokes the
 * delegate fourteen times in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DomainModel;

namespace DomainModel.EntityHelpers
{
    /// <summary>
    /// Verifies the data shown in screens
    /// EP-323
    /// </summary>
    public class AuditableDataVerifier
    {
        /// <summary>
        /// CTR
        /// </summary>
        public AuditableDataVerifier()
        {

        }

        /// <summary>
        /// Combined delegate of all current subscribers; null when there are none.
        /// </summary>
        private Print printHandlers;
        /// <summary>
        /// DECL delegate for PRINT method
        /// </summary>
        public delegate void Print(string msg);
        /// <summary>
        /// OBSR 
        /// </summary>
        public event Print OnPrint
        {
            add
            {
                Print current = printHandlers;
                Print expected;
                // Retry loop: the swap succeeds only if the field still holds the value read;
                // otherwise CompareExchange returns the newer value and the loop rebuilds from it.
                // For example, if two threads both read A and one first stores A+B, the other
                // retries and stores A+B+C, so no subscription is lost.
                do
                {
                    expected = current;
                    Print updated = (Print)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref printHandlers, updated, expected);
                } while (current != expected);
            }
            remove
            {
                Print current = printHandlers;
                Print expected;
                do
                {
                    expected = current;
                    // Removing a handler that is not subscribed leaves the list unchanged;
                    // removing the last one yields null.
                    Print updated = (Print)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref printHandlers, updated, expected);
                } while (current != expected);
            }
        }
        /// <summary>
        /// Prints all
        /// </summary>
        public void PrintAll()
        {
            // A null field means no subscriber, so PrintAll stops here before any printing.
            if (printHandlers == null)
            {
                throw new System.NotImplementedException();
            }
            VerifyAddress();
        }

        private void VerifyAddress()
        {
            // Each call passes one value's text to every subscriber in the order they subscribed.
            printHandlers(Address.PropertyMetadata.InternalId.ToString());
            printHandlers(Address.PropertyMetadata.PartyId.ToString());
            printHandlers(Address.PropertyMetadata.AddressType.ToString());
            printHandlers(Address.PropertyMetadata.Street.ToString());
            printHandlers(Address.PropertyMetadata.AreaCode.ToString());
            printHandlers(Address.PropertyMetadata.City.ToString());
            printHandlers(Address.PropertyMetadata.RowVersion.ToString());
            printHandlers(Address.PropertyMetadata.Status.ToString());
            printHandlers(Address.PropertyMetadata.CreatedBy.ToString());
            printHandlers(Address.PropertyMetadata.CreatedOn.ToString());
            printHandlers(Address.PropertyMetadata.LastModifiedBy.ToString());
            printHandlers(Address.PropertyMetadata.LastModifiedOn.ToString());
            printHandlers(Address.PropertyMetadata.CreatedByEmployee.ToString());
            printHandlers(Address.PropertyMetadata.LastModifiedByEmployee.ToString());
        }
    }
}
