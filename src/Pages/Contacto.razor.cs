/*
 * Renders the /contacto page as a heading followed by a raised MudPaper holding a clickable list
 * of two phone entries separated by a divider. Each entry is a tel: link, so activating it hands
 * the number to the device's dialler where one is available. Both entries show the same icon,
 * drawn from one SVG path constant.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using MudBlazor;

namespace rentedor.Pages
{
    [Route("/contacto")]
    public class Contacto : ComponentBase
    {
        [Inject] private IJSRuntime JSRuntime { get; set; }

        /// <summary>
        /// Used as the Icon of both list items, so editing it changes both at once. It holds path
        /// elements only, with no surrounding svg tag.
        /// </summary>
        private const string IconoTelefono = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6.62 10.79c1.44 2.83 3.76 5.14 6.59 6.59l2.2-2.2c.27-.27.67-.36 1.02-.24 1.12.37 2.33.57 3.57.57.55 0 1 .45 1 1V20c0 .55-.45 1-1 1-9.39 0-17-7.61-17-17 0-.55.45-1 1-1h3.5c.55 0 1 .45 1 1 0 1.25.2 2.45.57 3.57.11.35.03.74-.25 1.02l-2.2 2.2z\"/>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"/css/custom-fonts.css\">\r\n\r\n\r\n\r\n\r\n");

            builder.OpenComponent<MudText>(1);
            builder.AddAttribute(2, "Class", "mt-7 butterfly");
            builder.AddAttribute(3, "Align", Align.Center);
            builder.AddAttribute(4, "Color", Color.Primary);
            builder.AddAttribute(5, "Typo", Typo.h3);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, "Contacto")));
            builder.CloseComponent();
            builder.AddMarkupContent(8, "\r\n\r\n");

            // Elevation 5 gives the paper a shadow, and the ma-10 margin with the flex classes
            // centres the list inside a full-width box.
            builder.OpenComponent<MudPaper>(9);
            builder.AddAttribute(10, "Elevation", 5);
            builder.AddAttribute(11, "Class", "ma-10 flex-column align-center justify-center mud-width-full");
            // Sequence 12 is skipped. The renderer compares sequence numbers by value and does not
            // require them to be consecutive.
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(paper =>
            {
                paper.OpenComponent<MudList<string>>(14);
                paper.AddAttribute(15, "Clickable", true);
                paper.AddAttribute(16, "ChildContent", (RenderFragment)(list =>
                {
                    list.OpenComponent<MudListItem<string>>(17);
                    // The number appears both in the tel: target and in the visible text, so a
                    // change must be made in both places. The same holds for the second item.
                    list.AddAttribute(18, "href", "tel:+34 600000001");
                    list.AddAttribute(19, "data-rel", "external");
                    list.AddAttribute(20, "Text", "Llamar a Contacto Uno (+34 600000001)");
                    list.AddAttribute(21, "Icon", IconoTelefono);
                    list.AddAttribute(22, "IconColor", Color.Primary);
                    list.CloseComponent();
                    list.AddMarkupContent(23, "\r\n        ");
                    // The divider sits only between the two items, not after the last one.
                    list.OpenComponent<MudDivider>(24);
                    list.CloseComponent();
                    list.AddMarkupContent(25, "\r\n\r\n        ");
                    list.OpenComponent<MudListItem<string>>(26);
                    list.AddAttribute(27, "href", "tel:+34 600000002");
                    list.AddAttribute(28, "data-rel", "external");
                    list.AddAttribute(29, "Text", "Llamar a Contacto Dos (+34 600000002)");
                    list.AddAttribute(30, "Icon", IconoTelefono);
                    list.AddAttribute(31, "IconColor", Color.Primary);
                    list.CloseComponent();
                }));
                paper.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
