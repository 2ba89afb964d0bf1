/*
 * Gives a list of strings its own named, non-generic type without adding members.
 */
using System.Collections.Generic;

namespace PaymentCenter.ViewModel {
    public class StringList : List<string> {
    }

}
