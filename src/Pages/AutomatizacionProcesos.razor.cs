/*
 * Renders the /automatizacionprocesos page as a padded MudGrid filled with ten identical Card1
 * items, none of which receives any parameters.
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
using rentedor.Components;

namespace rentedor.Pages
{
    [Route("/automatizacionprocesos")]
    public class AutomatizacionProcesos : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"./css/custom-fonts.css\">\r\n\r\n\r\n");
            builder.OpenComponent<MudGrid>(1);
            builder.AddAttribute(2, "Class", "pa-8");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(grid =>
            {
                // Every pass reuses the same sequence numbers and sets no key, so on re-render
                // items are matched by position. With xs 12, sm 6 and md 3 out of 12 columns, the
                // ten cards show one per row on the smallest screens and two per row at sm. From
                // md they show four per row, giving rows of 4, 4 and 2.
                for (int i = 0; i < 10; i++)
                {
                    grid.OpenComponent<MudItem>(4);
                    grid.AddAttribute(5, "xs", 12);
                    grid.AddAttribute(6, "sm", 6);
                    grid.AddAttribute(7, "md", 3);
                    grid.AddAttribute(8, "ChildContent", (RenderFragment)(item =>
                    {
                        item.OpenComponent<Card1>(9);
                        item.CloseComponent();
                    }));
                    grid.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
    }
}
