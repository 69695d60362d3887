/*
 * Declares local COM interop definitions for Outlook item importance levels, item kinds and the
 * attachment collection. Each carries TypeIdentifierAttribute, so the runtime treats it as
 * equivalent to the same-named type in the Outlook type library with the given scope GUID. This
 * lets the program call Outlook without referencing the full interop assembly. The enum values and
 * the interface GUID and dispatch IDs must match the library exactly.
 */
namespace Microsoft.Office.Interop.Outlook
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The scope GUID plus the full type name is what links this enum to the library's definition,
    /// so neither may be edited.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlImportance")]
    public enum OlImportance
    {
        
        olImportanceLow = 0,
        
        olImportanceNormal = 1,
        
        olImportanceHigh = 2,
    }
    
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
    public enum OlItemType
    {
        
        olMailItem = 0,
        
        olAppointmentItem = 1,
        
        olContactItem = 2,
        
        olTaskItem = 3,
        
        olJournalItem = 4,
        
        olNoteItem = 5,
        
        olPostItem = 6,
        
        olDistributionListItem = 7,
        
        /// <summary>
        /// Values jump from 7 to 11 because they mirror the library's numbering; renumbering would
        /// send a different item kind to Outlook.
        /// </summary>
        olMobileItemSMS = 11,
        
        olMobileItemMMS = 12,
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0006303C-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    public interface Attachments : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Called through COM by dispatch ID 101. Source is required, while Type, Position and
        /// DisplayName are optional. Each object argument is marshaled as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Outlook.Attachment Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Source, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Position, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object DisplayName);
    }
}
