<%@ Page language="c#" AutoEventWireup="false" Inherits="EvriVik.draws" %>
