/*
 * Contract that a status view registers through IStatusView.AddListener. It is told when the form
 * loads and when the view's visibility changes, and it exposes the module.
 */
using System;
using System.Windows.Forms;
using JalsaLia;
using JalsaLia.Komponenten.Messsystem;
using JalsaLia.Plugin;
using JalsaLia.Di_DO_Typen;
using JalsaLia.Interfaces;
using log4net;
using Plugin_DOPS_200.Commands;
using Plugin_DOPS_200.CommandsBase;
using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Exceptions;
using Plugin_DOPS_200.Core;

namespace Plugin_DOPS_200.Controller
{
    public interface IStatusController
    {
        void FormLoads();
        void VisibilityChanged(Boolean bVisible);

        Module Module { get; }
    }
}
