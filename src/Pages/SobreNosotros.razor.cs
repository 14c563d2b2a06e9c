/*
 * Renders only a heading; with no Route attribute it appears only where another component places
 * it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace rentedor.Pages;

public class SobreNosotros : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<h3>SobreNosotros</h3>");
    }
}
