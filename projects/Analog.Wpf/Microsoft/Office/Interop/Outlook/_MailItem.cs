using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    //
    // Summary:
    //     Represents a mail message, which is an item in the Messaging Application Programming
    //     Interface (MAPI) Mail obj folder.
    [global::System.Runtime.InteropServices.TypeIdentifier]
    [global::System.Runtime.InteropServices.Guid("00063034-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.ComImport]
    public interface _MailItem
    {
        //
        // Summary:
        //     Gets the Outlook.Attachments collection for the Outlook.MailItem.
        //
        // Returns:
        //     The collection of Outlook.Attachment objects associated with the Outlook.MailItem.
        [DispId(63509)]
        Attachments Attachments
        {
            // Each accessor repeats the DispId of its property; COM dispatches by that number, so
            // the two must always match.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [DispId(63509)]
            get;
        }

        //
        // Summary:
        //     Specifies the importance level for the item. The default is olImportanceNormal.
        //
        // Returns:
        //     An Microsoft.Office.Interop.Outlook.OlImportance.
        [DispId(23)]
        OlImportance Importance
        {
            // Get and set share DispId 23; changing one without the other sends calls to a
            // different member.
            [DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute marks the value as passed into the mail client only, with nothing
            // copied back.
            [DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        //
        // Summary:
        //     Specifies the subject of the item.
        //
        // Returns:
        //     A Sting indicating the subject.
        [DispId(55)]
        string Subject
        {
            // BStr marshalling converts between the managed string and the COM BSTR the mail
            // client expects for Subject.
            [DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter repeats the BStr marshalling, so a subject is passed the same way in both
            // directions.
            [DispId(55)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        //
        // Summary:
        //     Displays a new inspector window for the Outlook.MailItem. Required when using
        //     the ActiveInspector property on the Outlook.Application object.
        //
        // Parameters:
        //   Modal:
        //     For forms based on the IPM.Note message class, true displays the inspector window
        //     as a modal window. For forms for other message classes, this argument is ignored.
        //
        // Remarks:
        //     [Outlook 2010 and Outlook 2007] For forms based on the IPM.Note message class,
        //     true displays the inspector window as a modal window. For forms for other message
        //     classes, this argument is ignored.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(61606)]
        void Display([In][Optional][MarshalAs(UnmanagedType.Struct)] object Modal);


        //
        // Summary:
        //     Gets or sets the formatted text of the message body for an Microsoft.Office.Interop.Outlook.MailItem.
        //
        // Returns:
        //     A String representing the text in the Outlook.MailItem.
        //
        // Remarks:
        //     When setting the value, you must include the character set encoding you want
        //     to use in the "charset=" section of the meta tag in the body string.
        [DispId(62468)]
        string HTMLBody
        {
            // The setter writes the whole body; the charset named in the meta tag inside the
            // string decides how the mail client encodes it.
            [DispId(62468)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(62468)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        //
        // Summary:
        //     Gets or sets a string for all recipients for an Outlook.MailItem.
        //
        // Returns:
        //     A String representing the display names of the recipients for the Outlook.MailItem.
        [DispId(3588)]
        string To
        {
            // To holds display names as one string, so several recipients have to be combined into
            // that single value before assignment.
            [DispId(3588)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(3588)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

}
