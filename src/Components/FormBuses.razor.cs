/*
 * Code-behind for a bus confirmation form. Checkbox flags become "SI" or empty strings on the
 * model, and the model's name and bus fields are serialized as a JSON object of string pairs. That
 * text is posted to the workflow address read from configuration, and Submit reports the outcome
 * through the snackbar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using rentedor.Helpers;
using rentedor.Models;

namespace rentedor.Components
{
    public partial class FormBuses
    {

        [Inject]
        ISnackbar Snackbar { get; set; }
        [Inject]
        IConfiguration Configuration { get; set; }

        private string[] errors = Array.Empty<string>();
        /// <summary>
        /// Holds the attendee data that WriteToExcel serializes; AssignBusValues overwrites its
        /// three bus fields on every send attempt.
        /// </summary>
        private AttendeeModel model = new AttendeeModel();

        private string valueMenu { get; set; } = "Nada seleccionado";
        IEnumerable<string> opcionesMenu { get; set; } = new HashSet<string>() { };

        string[] buses = { "Ninguno", "12:00 Medellín - 12:45 Campanario (Parque)", "12:30 Albergue - 12:45 Campanario (Parque)", "14:30 Campanario (Parque) - Quinto Cecilio (Banquete)", "Vuelta" };
        private string valueBus { get; set; } = "Nada seleccionado";
        IEnumerable<string> opcionesBus { get; set; } = new HashSet<string>() { };
        /// <summary>
        /// These three flags are read only by AssignBusValues when sending; nothing in this code
        /// writes them.
        /// </summary>
        public bool IsBusHotelesAIglesiaChecked { get; set; }
        public bool IsBusCampanarioMedellinChecked { get; set; }
        public bool IsBusVueltaChecked { get; set; }
        /// <summary>
        /// The click handler awaits this. Once the workflow records the form, isSuccessfulWriteToExcel
        /// becomes true and the markup replaces ENVIAR with the GRACIAS button, so the form cannot be
        /// sent again from this view; otherwise ENVIAR stays and an error shows.
        /// </summary>
        async Task Submit()
        {
            isSuccessfulWriteToExcel = await WriteToExcel();
            if (isSuccessfulWriteToExcel)
            {
                this.Snackbar.Add("Gracias por confirmar tu asistencia!", Severity.Success);
            }
            else
            {
                this.Snackbar.Add("No se ha podido enviar, inténtalo de nuevo", Severity.Error);
            }
        }
        async Task SaveToDynamoDB()
        {
            model.AttendeeID = Guid.NewGuid().ToString();
        }
        async Task<bool> WriteToExcel()
        {
            //Need to assign the value to each bus
            AssignBusValues();
            // AssignBusValues has to run before this line so the bus entries reflect the current
            // checkboxes. The keys are the labels the workflow receives. A null name property is
            // written as JSON null, not as an empty string.
            string requestStr = JsonSerializer.Serialize(new Dictionary<string, string> { ["Nombre"] = model.Name, ["Apellido"] = model.LastName, ["Nombre-Pareja"] = model.NameAcompanante, ["Apellido-Pareja"] = model.LastNameAcompanante, ["Autobus Hoteles - Iglesia"] = model.BusHotelesAIglesia, ["Autobus Campanario - Medellin"] = model.BusCampanarioMedellin, ["Autobus Medellin - Campanario"] = model.BusVuelta });
            // If this key is missing from configuration, the indexer yields null, and that null is
            // passed on to SendRequest unchanged.
            string uri = Configuration["Workflows:Autobuses"];

            // Only a result of true counts as success; any other outcome falls through to return
            // false.
            if (await HTTPrequest.SendRequest(requestStr, uri) == true)
            {
                return true;
            };

            return false;
        }

        /// <summary>
        /// Each flag maps to "SI" when checked and to an empty string otherwise, so values left
        /// from an earlier attempt are reset. For example, checking only Vuelta gives "SI" for
        /// BusVuelta and empty strings for the other two.
        /// </summary>
        private void AssignBusValues()
        {
            if (IsBusHotelesAIglesiaChecked == true)
            {
                model.BusHotelesAIglesia = "SI";
            }
            else
            {
                model.BusHotelesAIglesia = "";
            }

            if (IsBusCampanarioMedellinChecked == true)
            {
                model.BusCampanarioMedellin = "SI";
            }
            else
            {
                model.BusCampanarioMedellin = "";
            }
            if (IsBusVueltaChecked == true)
            {
                model.BusVuelta = "SI";
            }
            else
            {
                model.BusVuelta = "";
            }
        }

    }

}
