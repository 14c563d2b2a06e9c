/*
 * Serves the /asistencia route as a thin shell. It sets the browser tab title, then renders
 * FormAsistencia with one flag, so the page keeps no state of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using rentedor.Components;


namespace rentedor.Pages
{

    [Route("/asistencia")]
    public class Asistencia : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            // PageTitle takes its text as child content, so the literal is wrapped in a
            // RenderFragment that writes it when PageTitle renders.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "draromex")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n\r\n");
            builder.OpenComponent<FormAsistencia>(4);
            // Passes true so FormAsistencia scrolls the window to the top after its first render.
            builder.AddAttribute(5, "IsStartScrollWanted", true);
            builder.CloseComponent();
        }
    }
}
