/*
 * Renders the site's root page as a stack of full-screen panels, one per entry in a fixed, ordered
 * array of sections. BuildRenderTree emits a font stylesheet link, the page title and a MudGrid
 * whose content delegate, BuildGrid, walks the array and wraps each entry in its own MudItem.
 * BuildSection then draws that entry: the intro entry gets the logo and no button, and every other
 * entry gets a button and no logo. The inline style block, appended last, defines the CSS classes
 * the panels use.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

namespace rentedor.Pages
{
    [Route("/")]
    public class Index : ComponentBase
    {
        private const string Styles = @"<style>

    .fullHeightContainer {
        height: 100vh;
        display: flex;
        align-items: center;
        justify-content: center;
    }

    .textsLogo {
        text-align: center;
        margin: 4em;
    }

    .logo {
        width: 15rem;
        height: auto;
    }


</style>";

        /// <summary>
        /// Array order is the on-screen order, top to bottom; only the first entry is flagged as
        /// the intro.
        /// </summary>
        private static readonly Section[] Sections =
        {
            new Section("draromex", "Soluciones digitales para un mundo en transformación constante", true),
            new Section("construcción digital", "Modelamos la realidad virtual antes de construirla", false),
            new Section("infografía arquitectónica", "Damos forma a interiores y exteriores antes de poner el primer ladrillo", false),
            new Section("infografía obra civil", "Ayudamos a visualizar cómo serán las conexiones del futuro", false),
            new Section("automatización de procesos", "Desarrollamos herramientas para ahorrar cientos de horas de tareas repetitivas", false),
        };

        [Inject]
        private IJSRuntime JSRuntime { get; set; } = default!;

        /// <summary>
        /// Sequence numbers 0 to 6 are constants used once each, so the renderer can diff by code
        /// position; nested fragments get their own builders and restart numbering at 0.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"./css/custom-fonts.css\">\r\n\r\n\r\n\r\n");

            builder.OpenComponent<PageTitle>(1);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(title => title.AddContent(3, "draromex")));
            builder.CloseComponent();

            builder.OpenComponent<MudGrid>(4);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildGrid);
            builder.CloseComponent();

            // The style block comes after the grid, but the rules in a style element apply to the
            // whole document, so the panels above still pick them up.
            builder.AddMarkupContent(6, Styles);
        }

        private static void BuildGrid(RenderTreeBuilder builder)
        {
            // Every iteration reuses sequence numbers 0 to 3, as render loops do; with no key set,
            // panels are matched by position on re-render.
            foreach (var section in Sections)
            {
                builder.OpenComponent<MudItem>(0);
                builder.AddAttribute(1, "Class", "fullHeightContainer");
                // A span of 12 in MudBlazor's 12-column grid makes each panel full width at every
                // breakpoint.
                builder.AddAttribute(2, "xs", 12);
                // Since C# 5, a foreach variable is fresh per iteration, so each fragment captures
                // its own entry.
                builder.AddAttribute(3, "ChildContent", (RenderFragment)(content => BuildSection(content, section)));
                builder.CloseComponent();
            }
        }

        private static void BuildSection(RenderTreeBuilder builder, Section section)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "textsLogo");

            // Numbers 2 to 5 are skipped for non-intro entries, which is fine because sequence
            // numbers mark positions in the code, not counts.
            if (section.IsIntro)
            {
                builder.OpenComponent<MudImage>(2);
                builder.AddAttribute(3, "Class", "logo");
                builder.AddAttribute(4, "Src", "images/logoDraromex.png");
                builder.AddAttribute(5, "Alt", "Logo Draromex");
                builder.CloseComponent();
            }

            builder.OpenComponent<MudText>(6);
            builder.AddAttribute(7, "Class", "quicksandBold");
            builder.AddAttribute(8, "Color", Color.Primary);
            builder.AddAttribute(9, "Typo", Typo.h3);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(text => text.AddContent(11, section.Title)));
            builder.CloseComponent();

            builder.OpenComponent<MudText>(12);
            builder.AddAttribute(13, "Class", "mt-4 quicksandBook");
            builder.AddAttribute(14, "Color", Color.Primary);
            builder.AddAttribute(15, "Typo", Typo.h5);
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(text => text.AddContent(17, section.Subtitle)));
            builder.CloseComponent();

            if (!section.IsIntro)
            {
                builder.OpenComponent<MudButton>(18);
                builder.AddAttribute(19, "Variant", Variant.Filled);
                builder.AddAttribute(20, "Color", Color.Secondary);
                builder.AddAttribute(21, "Class", "mt-4");
                builder.AddAttribute(22, "ChildContent", (RenderFragment)(text => text.AddContent(23, "VER PROYECTOS")));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// IsIntro picks the layout: logo before the texts, or a button after them.
        /// </summary>
        private sealed record Section(string Title, string Subtitle, bool IsIntro);
    }
}
