/*
 * Renders a fixed "under construction" page at /enconstruccion: a font stylesheet link, a page
 * title, a MudBlazor grid with one full-width item holding two lines of text, then a style block
 * with the classes that item uses. BuildRenderTree emits the outer sequence and passes the grid
 * content to RenderGrid, which passes the item content to RenderTexts. Sequence numbers run 0 to
 * 27 across all three methods without repeats.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

namespace rentedor.Pages
{
    [Route("/enconstruccion")]
    public class EnConstruccion : ComponentBase
    {
        #region Dependency Injection
        [Inject]
        IJSRuntime JSRuntime { get; set; }
        #endregion

        private const string FontsLink = "<link rel=\"stylesheet\" href=\"./css/custom-fonts.css\">\r\n\r\n\r\n\r\n";

        private const string PageStyles = "<style>\r\n\r\n    .fullHeightContainer {\r\n        height: 100vh;\r\n        display: flex;\r\n        align-items: center;\r\n        justify-content: center;\r\n    }\r\n\r\n    .textsLogo {\r\n        text-align: center;\r\n        margin: 4em;\r\n    }\r\n\r\n</style>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // AddMarkupContent writes the string as raw HTML, so the link element is emitted as
            // markup rather than escaped text.
            builder.AddMarkupContent(0, FontsLink);

            builder.OpenComponent<PageTitle>(1);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(title => title.AddContent(3, "draromex")));
            builder.CloseComponent();

            builder.AddMarkupContent(4, "\r\n\r\n\r\n\r\n");

            builder.OpenComponent<MudGrid>(5);
            // MudGrid invokes this fragment when it renders its child content, so RenderGrid's
            // output nests inside the grid.
            builder.AddAttribute(6, "ChildContent", (RenderFragment)RenderGrid);
            builder.CloseComponent();

            // Sequence 26 continues after 25, the last one used in RenderTexts, keeping each
            // position's number fixed for Blazor's diffing.
            builder.AddMarkupContent(26, "\r\n\r\n");
            builder.AddMarkupContent(27, PageStyles);
        }

        private void RenderGrid(RenderTreeBuilder grid)
        {
            grid.OpenComponent<MudItem>(7);
            grid.AddAttribute(8, "Class", "fullHeightContainer");
            // xs 12 makes the item span all twelve grid columns from the smallest breakpoint up.
            grid.AddAttribute(9, "xs", 12);
            grid.AddAttribute(10, "ChildContent", (RenderFragment)RenderTexts);
            grid.CloseComponent();
        }

        private void RenderTexts(RenderTreeBuilder item)
        {
            item.OpenElement(11, "div");
            item.AddAttribute(12, "class", "textsLogo");

            item.OpenComponent<MudText>(13);
            item.AddAttribute(14, "Class", "quicksandBold");
            item.AddAttribute(15, "Color", Color.Primary);
            item.AddAttribute(16, "Typo", Typo.h3);
            // The heading goes in as raw markup, while the subtitle below uses AddContent, which
            // HTML-encodes its text.
            item.AddAttribute(17, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(18, "página en construcción")));
            item.CloseComponent();

            item.AddMarkupContent(19, "\r\n            ");

            item.OpenComponent<MudText>(20);
            item.AddAttribute(21, "Class", "mt-4 quicksandBook");
            item.AddAttribute(22, "Color", Color.Primary);
            item.AddAttribute(23, "Typo", Typo.h5);
            item.AddAttribute(24, "ChildContent", (RenderFragment)(text => text.AddContent(25, "disculpa las molestias")));
            item.CloseComponent();

            item.CloseElement();
        }
    }
}
