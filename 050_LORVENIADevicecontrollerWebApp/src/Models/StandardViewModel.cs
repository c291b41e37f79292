using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Base of the page models: the record's id, its change stamp and comment, as StandardModel carries
    /// them on the business side.
    /// </summary>
    public abstract class StandardViewModel
    {
        [HiddenInput]
        public Guid Id { get; set; }

        [Display(Name = nameof(WebAppText.StandardViewModel_LastChange_Display), ResourceType = typeof(WebAppText))]
        public DateTime LastChange { get; set; }

        [Display(Name = nameof(WebAppText.StandardViewModel_LastModifier_Display), ResourceType = typeof(WebAppText))]
        public string LastModifier { get; set; }

        [Display(Name = nameof(WebAppText.StandardViewModel_Comment_Display), ResourceType = typeof(WebAppText))]
        [DataType(DataType.MultilineText)]
        public string Comment { get; set; }

        public bool IsCommentReadOnly { get; set; }

        /// <summary>
        /// The business model of a posted form, mapped by MapConfigWebApp and stamped with the time and the
        /// signed-in user.
        /// </summary>
        public TModel WriteModel<TViewModel, TModel>(HttpContext httpContext) where TViewModel : StandardViewModel
        {
            var model = MapConfigWebApp.GetMapper().Map<TViewModel, TModel>((TViewModel)this);
            if (model is StandardModel standardModel)
            {
                standardModel.LastChange = DateTime.Now;
                standardModel.LastModifier = httpContext?.User?.Identity?.Name;
            }
            return model;
        }
    }
}
