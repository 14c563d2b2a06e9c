/*
 * Shows a full-width embedded PDF 3000px tall under EmptyLayout, so no shared page chrome
 * surrounds the document.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using rentedor.Shared;
namespace rentedor.Pages;

[Layout(typeof(EmptyLayout))]
[Route("/invitacion")]
public class Invitacion : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<embed src=\"https://invitacion.example/pdf/invitacion.pdf\" style=\"width: 100vw; height: 3000px\" type=\"application/pdf\">");
    }
}
