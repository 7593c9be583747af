/*
 * Shows a page whose web view displays a fixed HTML block of text, with one paragraph in English
 * and one laid out right to left. The constructor builds this content once, and nothing else on
 * the page changes it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUs : ContentPage
    {
        /// <summary>
        /// The web view's source is set only here, so the shown text stays the same for the page's
        /// lifetime unless other code replaces Source.
        /// </summary>
        public AboutUs()
        {
            // This must run first because it creates the webView field from the XAML, and setting
            // Source before it would throw a null reference.
            InitializeComponent();

            // The verbatim string is rendered as the page's HTML; its inline style justifies the
            // text at 14px, and dir='rtl' sets right-to-left direction for the second paragraph.
            this.webView.Source = new HtmlWebViewSource()
            {
                Html = @"
                        <html>
                        <head>
                        <body>
                            <div style='text-align:justify;font-size:14px'>
                                <div>
                                    We are the students' Lakeside Technical Institute who graduated in the year 2020, We have implemented the graduation project under the supervision of the Engineer. Samir Haddad and we appreciate all his time, advice & helping us to success with this project, and regarding application idea is to support the instructor and students during the study period, wishing success for all and we hope the application receives your like.
                                <div />
                                <br/>
                                <div dir='rtl' >
                                نحن طلاب معهد ليكسايد التقني الذين تخرجوا في عام 2020 ، قمنا بتنفيذ مشروع التخرج تحت إشراف المهندس. سمير حداد ونقدر كل وقته ونصيحته ومساعدتنا على النجاح في هذا المشروع ، وفيما يتعلق بفكرة التطبيق هو دعم المعلم والطلاب خلال فترة الدراسة ، متمنين النجاح للجميع ونتمنى أن يحصل التطبيق على إعجابكم.


                            <div />
                            <div />
                        </body>
                        </html>
            "
            };
        }

    }
}
