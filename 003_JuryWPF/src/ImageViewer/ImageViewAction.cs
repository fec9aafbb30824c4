/*
 * Pairs an action kind with the view model it applies to, and CreateAction sets both properties in
 * one call.
 */
using System;

namespace Jury.WPF.ImageViewer
{
    public class ImageViewAction
    {
        public ImageViewActionEnum Action{get;set;}
        public ImageViewModel VM { get; set; }

        public static ImageViewAction CreateAction(ImageViewActionEnum action, ImageViewModel vm)
        {
            var result = new ImageViewAction();
            result.Action = action;
            result.VM = vm;
            return result;
        }
    }
}
